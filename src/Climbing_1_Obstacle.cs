/*
 * Holds a spawned comet or coin still for 0.5 seconds, then hides its symbol and moves it sideways
 * in the direction given by the sign of its x scale at Start. It destroys itself once it passes
 * the destination x.
 */
using UnityEngine;

public class Climbing_1_Obstacle : MonoBehaviour {

	public float speed;
	public float des;
	public GameObject symbol;

	private float dir;

	private float delay;

	// Use this for initialization
	void Start () {
		dir = transform.localScale.x;
		// Reduces the scale to +1 or -1.
		dir = dir / Mathf.Abs (dir);
		delay = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
		delay -= Time.deltaTime;
		if (delay > 0.0f)
			return;

		if (symbol != null) {
			if (symbol.activeSelf == true) {
				symbol.SetActive (false);
			}
		}


		Vector2 vel = GetComponent<Rigidbody2D> ().velocity;
		vel.x = speed * dir;
		GetComponent<Rigidbody2D> ().velocity = vel;

		Vector3 pos = transform.position;
		if (dir > 0.0f) {
			if (pos.x > des) {
				Destroy (gameObject);
			}
		} else {
			if (pos.x < des) {
				Destroy (gameObject);
			}
		}
	}
}
