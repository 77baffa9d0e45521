using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pressed flag per arrow key (right and left). Update sets a flag on key down and clears it on
/// key up; on-screen buttons write the same flags, so a flag stays as last set until either
/// changes it.
/// </summary>
public class KeyBoardCtrl : MonoBehaviour {

	public Dictionary<KeyCode, bool> key = new Dictionary<KeyCode, bool>() {
		{ KeyCode.RightArrow, false }, { KeyCode.LeftArrow, false }
	};

	protected void Update () {
		foreach (KeyCode k in new List<KeyCode>(key.Keys)) {
			if (Input.GetKeyDown(k))
				key[k] = true;
			if (Input.GetKeyUp(k))
				key[k] = false;
		}
	}
}
