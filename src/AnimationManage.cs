using UnityEngine;

/// <summary>
/// Optionally freezes the Animator on its first frame by setting speed to 0 at start.
/// </summary>
public class AnimationManage : MonoBehaviour {
	public bool stopFirstFrame = true;
	// Use this for initialization
	void Start () {
		if (stopFirstFrame)
			this.gameObject.GetComponent<Animator>().speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
