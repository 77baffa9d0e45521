using UnityEngine;

public class climbing_3_fx : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the effect after one play of the current state, since normalizedTime reaches 1 at
		// the end of the first loop.
		float time = GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).normalizedTime;
		if (time >= 1.0f) {
			gameObject.SetActive (false);
		}
	}
}
