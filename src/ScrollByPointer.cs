using UnityEngine;

/// <summary>
/// Scroll list of the duck-select scene. comefromtown is set when a town opens it for a race.
/// </summary>
public class ScrollByPointer : MonoBehaviour {

	public static bool comefromtown = false;
}
