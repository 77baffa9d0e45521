using UnityEngine;

/// <summary>
/// Where the "UI Duck Select" scene was opened from and where it goes: the scene that opens it
/// sets these before loading it.
/// </summary>
public class DuckManagement {

	public enum eventList
	{
		select_duck
	};

	public static eventList sceneEvent = eventList.select_duck;
	/// <summary>
	/// Loaded once a duck is picked (a race, or "onlineselectfriend").
	/// </summary>
	public static string nextScene;
	/// <summary>
	/// Loaded by the back button.
	/// </summary>
	public static string backScene;
	/// <summary>
	/// The save slot picked; "99" marks a boss race opened from a town.
	/// </summary>
	public static string selectSaveIndex;
}
