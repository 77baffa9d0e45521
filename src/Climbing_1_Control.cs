/*
 * Moves the duck up or down a pole in response to on-screen buttons or the arrow keys, keeps it
 * inside a floor limit and a band below the camera, and pushes the camera upward as the duck nears
 * it. Speed is read once in Start and exp per frame is read every frame, both from the
 * Climbing_1_GameSystem on `system`. Exp builds up only while climbing up. The first obstacle hit
 * sets gameover, which freezes input and Update, drops the duck, banks coins and exp, and fades to
 * the end scene.
 */
using UnityEngine;

public class Climbing_1_Control : MonoBehaviour {

	private bool allowUp, allowDown;

	/// <summary>
	/// Copied from duckSpeed once in Start, so later changes to that field do not reach the duck.
	/// </summary>
	private float speed;
	/// <summary>
	/// Once true it stays true; every later handler returns early so nothing overwrites the falling
	/// body's velocity.
	/// </summary>
	private bool gameover;
	/// <summary>
	/// Shown in the UI each frame and handed to addExp once at game over.
	/// </summary>
	private float expTotal;

	public GameObject system;
	 
	/// <summary>
	/// Set only by duckUp and cleared by duckDown and duckStop, so moving down or hanging still
	/// earns nothing.
	/// </summary>
	private bool allowAddScore;


	void OnTriggerEnter2D(Collider2D other) {  
		if (other.gameObject.GetComponent<Climbing_1_Properties> () != null) {
			string type = other.gameObject.GetComponent<Climbing_1_Properties> ().type;
			// The gameover test makes later obstacle contacts during the fall do nothing, so
			// deposit and addExp run only once.
			if (type == "obstacle" && gameover==false) { 
				gameover = true;
				duckStop ();
				DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.fall, 1);
				// Hands the body to the physics simulation so it can fall instead of holding its
				// last velocity.
				GetComponent<Rigidbody2D> ().isKinematic = false;

				CoinSystem.deposit ();
				AccessData.addExp (AccessData.typeEXP.expClimb, expTotal);

				AutoFade.LoadLevel ("minigame_endscene", 2.0f, 2.0f, Color.white);

			}
		}
	}

	void duckUp(){
		// Only the y component is replaced, so any horizontal velocity is kept.
		Vector2 vel = GetComponent<Rigidbody2D> ().velocity;
		vel.y = speed;
		GetComponent<Rigidbody2D> ().velocity = vel;

		allowAddScore = true;
	}

	void duckDown(){
		Vector2 vel = GetComponent<Rigidbody2D> ().velocity;
		vel.y = -speed;
		GetComponent<Rigidbody2D> ().velocity = vel;

		allowAddScore = false;
	}

	void duckStop(){
		Vector2 vel = GetComponent<Rigidbody2D> ().velocity;
		vel.y = 0.0f;
		GetComponent<Rigidbody2D> ().velocity = vel;

		allowAddScore = false;
	}

	public void button_down(string id){
		if (gameover == true) 
			return;
		if (id == "up") {
			duckUp ();
			DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.climbRope_up, 0);
		}
		if (id == "down") {
			duckDown ();
			DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.climbRope_down, 0);
		}
	}

	public void button_up(string id){
		if (gameover == true) 
			return;
		if (id == "up") {
			duckStop ();
		}
		if (id == "down") {
			duckStop ();
		}
		// Runs for any id, so releasing either button returns the duck to the still pose.
		DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.climbRope_still, 1);
	}

	// Use this for initialization
	void Start () {
		allowAddScore = false;
		expTotal = 0.0f;

		allowUp = false;
		allowDown = false;

		// Needs `system` assigned and carrying Climbing_1_GameSystem; the int duckSpeed becomes a
		// float here.
		speed = system.GetComponent<Climbing_1_GameSystem> ().duckSpeed;
		gameover = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (gameover == true) 
			return;
		
		Vector3 pos = transform.position;
		Vector3 camPos = Camera.main.transform.position;
		Vector2 vel = GetComponent<Rigidbody2D> ().velocity;


		// check duck in floor limit
		if (pos.y < -2.52f) {
			vel.y = 0.0f;
			pos.y = -2.52f;
			transform.position = pos;
		}
		// Written back every frame; it differs from the read value only when the floor clamp
		// zeroed y.
		GetComponent<Rigidbody2D> ().velocity = vel;

		// check duck in camera limit
		if (Mathf.Abs (camPos.y - pos.y) > 3.12f) {
			duckStop ();
			pos.y = camPos.y - 3.12f;
			transform.position = pos;
		}

		// manage camera
		if (Mathf.Abs (camPos.y - pos.y) < 0.25f) {
			camPos.y = pos.y + 0.25f;
			Camera.main.transform.position = camPos;
		}

		// expTotal increase
		if (allowAddScore == true) {
			// Added once per frame: with expPerHeight 0.1 at 60 frames per second, one second of
			// climbing gives 6.
			expTotal += system.GetComponent<Climbing_1_GameSystem> ().expPerHeight;
		}

		MinigameInformationUI.score = expTotal;
		MinigameInformationUI.coin = CoinSystem.coinInPocket;

		// Keys go through the same handlers as the UI buttons, so the gameover guard covers both.
		if (Input.GetKeyDown (KeyCode.UpArrow))
			button_down ("up");
		if (Input.GetKeyDown (KeyCode.DownArrow))
			button_down ("down");
		if (Input.GetKeyUp (KeyCode.UpArrow))
			button_up ("up");
		if (Input.GetKeyUp (KeyCode.DownArrow))
			button_up ("down");
	}
}
