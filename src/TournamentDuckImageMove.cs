using UnityEngine;

/// <summary>
/// The three ducks of the tournament team, as 1-based save slots; the first three slots until a
/// team is picked.
/// </summary>
public class TournamentDuckImageMove : MonoBehaviour {

	public static int[] duckindex = { 1, 2, 3 };
}
