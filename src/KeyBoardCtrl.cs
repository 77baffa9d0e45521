using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pressed flag per arrow key. Update sets a flag on key down and clears it on key up; on-screen
/// buttons write the same flags, so a flag stays as last set until either changes it.
/// </summary>
public class KeyBoardCtrl : MonoBehaviour {

	private static readonly KeyCode[] keys = { KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.UpArrow, KeyCode.DownArrow };
	public Dictionary<KeyCode, bool> key = new Dictionary<KeyCode, bool>() {
		{ KeyCode.RightArrow, false }, { KeyCode.LeftArrow, false }, { KeyCode.UpArrow, false }, { KeyCode.DownArrow, false }
	};

	protected void Update () {
		foreach (KeyCode k in keys) {
			if (Input.GetKeyDown(k))
				key[k] = true;
			if (Input.GetKeyUp(k))
				key[k] = false;
		}
	}
}
