using UnityEngine;

/// <summary>
/// Camera of the fly 5 minigame. dead is set by f5hit when an obstacle touches the player.
/// </summary>
public class f5cam : MonoBehaviour {

	/// <summary>
	/// Static, so Start clears it for each new run.
	/// </summary>
	public static bool dead = false;

	void Start () {
		dead = false;
	}
}
