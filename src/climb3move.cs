/*
 * Slides a marker back and forth between the x positions of its two linked points, fading it in as
 * it goes. Touching the player loads the end scene. Once the marker is 10 below the camera, it
 * destroys itself and both points.
 */
using UnityEngine;

public class climb3move : MonoBehaviour {
	public GameObject a,b;
	public float speed;
	public float pos;

	public float unit;
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject == GameObject.Find ("player")) {
			AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
		}
	}
	void Start () {
		pos = Random.Range (0f, 10000f);
		speed = Random.Range (-100f, 100f);

	}
	
	// Update is called once per frame
	void Update () {

		if (a == null) {
			return;
		}
		if (this.GetComponent<SpriteRenderer> ().color.a < 1) {
			Color color = this.GetComponent<SpriteRenderer> ().color;
			color.a += 0.01f;
			this.GetComponent<SpriteRenderer> ().color = color;
		}

		//MOVE
		pos += speed;
		// Speed flips sign only after pos crosses a bound: 9950 plus 80 gives 10030, so speed
		// turns negative for the next frame.
		if (pos > 10000) {
			speed = -Mathf.Abs(speed);
		}
		if (pos < 0) {
			speed = Mathf.Abs(speed);
		}
		Vector3 move;
		move = new Vector3();
		// pos in 0..10000 maps linearly from a.x to b.x: with a.x = -6 and b.x = 6, unit is 0.0012
		// and pos 5000 puts the marker at x = 0.
		unit = (b.transform.position.x-a.transform.position.x)/10000f;
		move.x = a.transform.position.x + unit * pos;
		move.y = b.transform.position.y;
		move.z = 0;
		this.transform.position = move;

		//remove
		if (this.transform.position.y < Camera.main.transform.position.y - 10) {
			Destroy(b);
			Destroy(a);
			Destroy(this.gameObject);
		}
	}
}
