/*
 * Drives the runner's physics body: each press flips gravity and the duck sprite, and Update keeps
 * it moving at the game speed and ends the game if it falls off the left of the view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigameRun1Control : MonoBehaviour {

	public GameObject flip;
	public GameObject gameSystem;
	private float graScale;
	private GameObject duck;
	public GameObject particle1, particle2;

	void Start () {
		graScale = MinigameRun1GameSystem.gravityNumber;
	}

	public void onClickButton()
	{
		// Flipping the sign swaps which way the body falls; the 0.7 nudge moves it toward the new
		// side, and the particles' gravity flips with it.
		graScale = -graScale;
		GetComponent<Rigidbody2D>().gravityScale = graScale;
		Vector3 pos = transform.position;
		if (graScale < 0){
			pos.y += 0.7f;
			particle1.GetComponent<ParticleSystem>().gravityModifier=-4.0f;
			particle2.GetComponent<ParticleSystem>().gravityModifier=-4.0f;
		}else{
			pos.y -= 0.7f;
			particle1.GetComponent<ParticleSystem>().gravityModifier = 4.0f;
			particle2.GetComponent<ParticleSystem>().gravityModifier = 4.0f;
		}
		transform.position = pos;
		
		Vector3 sca = duck.transform.localScale;
		// graScale/graScale is 1 for any nonzero gravity, so this inverts the sprite on each
		// press.
		sca.y *= -(graScale/graScale);
		duck.transform.localScale = sca;
	}

	
	void Update () {
		Vector3 newpos = gameObject.transform.position;
		if (Camera.main.transform.position.x -  aspectset.horzExtent >= newpos.x+0.5){
			MinigameRun1GameSystem.speed = 0;
			gameSystem.GetComponent<MinigameRun1GameSystem>().gameover();
		}else{
			Vector2 temp = gameObject.GetComponent<Rigidbody2D>().velocity;
			temp.x = MinigameRun1GameSystem.speed;
			// When it is more than 3 units behind the camera, the runner gets 1 extra speed to
			// catch up.
			if (transform.position.x < Camera.main.transform.position.x - 3){
				temp.x = MinigameRun1GameSystem.speed+1.0f;
			}
			gameObject.GetComponent<Rigidbody2D>().velocity = temp;
		}

		// The visible duck is a separate object, snapped to this body every frame.
		duck = GameObject.Find("duck mc_origin");
		duck.transform.position = gameObject.transform.position;

		if(Input.GetKeyDown(KeyCode.Space)){
			onClickButton();
		}
	}
}
