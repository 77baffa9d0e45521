/*
 * Makes the body kinematic once it is nearly still after one second, raises the shared cam_y to
 * its height, and destroys it 10 units below cam_y.
 */
using UnityEngine;

public class icestopdetect : MonoBehaviour {
	public Rigidbody2D rg;
	public float timecount;
	// Use this for initialization
	void Start () {
		timecount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timecount += Time.deltaTime;
		if (timecount > 1.0f) {
		 Vector2 v2= rg.velocity ;
		float an = rg.angularVelocity;
		// Each velocity axis under 2 and spin under 0.3 count as stopped.
		if (Mathf.Abs (v2.x) < 2.0f && Mathf.Abs (v2.y) < 2.0f && Mathf.Abs (an) < 0.3) {
			
			rg.isKinematic = true;
			if (gameObject.transform.position.y > control_minigamejump3.cam_y+0.5) {
			
					control_minigamejump3.cam_y = gameObject.transform.position.y;
			}
			
			}
		}
			if (gameObject.transform.position.y  < control_minigamejump3.cam_y - 10) {
			Destroy (gameObject);
			}
	}
}
