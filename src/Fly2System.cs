using UnityEngine;

/// <summary>
/// Game system of fly 2: counts the rounds and gives the duck its speed. Each round the duck flies
/// to the pad named "jumpPad" + (countRound + 1).
/// </summary>
public class Fly2System : MonoBehaviour {

	public int countRound = 0;
	/// <summary>
	/// Distance the duck flies per frame.
	/// </summary>
	public float duckSpeed = 0.1f;

	/// <summary>
	/// Called by the duck when it reaches the next pad.
	/// </summary>
	public void NewRound()
	{
		countRound++;
	}
}
