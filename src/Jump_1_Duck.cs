/*
 * Controls the bouncing duck: it springs up off the object named Main Camera, dives on Space or
 * buttonDown, and ends the game when it touches an obstacle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Jump_1_Duck : MonoBehaviour {

	private float setSpeed;
	private float speed;
	private float forceJump;
	private GameObject system;

	void OnTriggerEnter2D(Collider2D other) {
		Debug.Log (other.gameObject.name);
		// Jump_1_GameSystem spawns obstacles under this name, and stopping the body here freezes
		// the duck before gameover runs.
		if (other.gameObject.name == "obs"){
			GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
			system.GetComponent<Jump_1_GameSystem>().gameover();
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.name == "Main Camera"){
			if (!Jump_1_GameSystem.allowGameover){
				// Zeroing the velocity first gives every bounce the same height, however fast the
				// duck was falling.
				GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
				GetComponent<Rigidbody2D>().AddForce(Vector2.up * forceJump, ForceMode2D.Force);
				DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.lookUp , 1);
				gameObject.GetComponent<DuckSpriteAnimationControl>().showHurtEye = false;
			}
		}
	}

	public void buttonDown()
	{
		if (!Jump_1_GameSystem.allowGameover){
			// A dive needs the duck to be moving vertically, and its push is twice the jump force.
			if (GetComponent<Rigidbody2D>().velocity.y != 0){
				GetComponent<Rigidbody2D>().AddForce(Vector2.down * (forceJump*2), ForceMode2D.Force);
				DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.lookDown , 1);
				gameObject.GetComponent<DuckSpriteAnimationControl>().showHurtEye = true;
			}
		}
	}

	void Start () {
		system = GameObject.Find("EventSystem");
		setSpeed = 0.005f;
		speed = 0;
		// The object is found by name, so the scene's EventSystem object must carry
		// Jump_1_GameSystem.
		forceJump = system.GetComponent<Jump_1_GameSystem>().forceJump;
	}
	
	void Update () {
		if (GetComponent<Rigidbody2D>().velocity.y < -2f){
			DuckSpriteAnimationControl.setPlay (gameObject, DuckSpriteAnimationControl.ActingList.lookDown , 1);
		}
		if(Input.GetKeyDown(KeyCode.Space)){
			buttonDown();
		}
	}
}
