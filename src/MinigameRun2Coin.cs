/*
 * Coins react to named trigger zones: landing on Run2_floor stops their fall and slides them left
 * at the game speed, coin gra restores gravity so they drop, and coin bin destroys them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MinigameRun2Coin : MonoBehaviour {

	private GameObject floor;

	void Start () {
		floor = GameObject.Find("Run2_floor");
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.name == "Run2_floor"){
			Vector3 velocity = GetComponent<Rigidbody2D>().velocity;
			velocity.x = -minigameRun2GameSystem.speed;
			velocity.y = 0;
			GetComponent<Rigidbody2D>().velocity = velocity;
			GetComponent<Rigidbody2D>().gravityScale = 0;
		}else
		if (other.gameObject.name == "coin gra"){
			GetComponent<Rigidbody2D>().gravityScale = 1;
		}else
		if (other.gameObject.name == "coin bin"){
			Destroy(gameObject);
		}
	}
	
	void Update () {

	}
}
