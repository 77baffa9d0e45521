/// <summary>
/// Holds the game's Facebook session, set by the MadFaceBook component when it wakes.
/// </summary>
public static class ElneLio {
	public static MadFaceBook mfb;
}
