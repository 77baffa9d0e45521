/*
 * Ends the run through the Game System object's gameOverFunction when the duck collides with
 * anything named Spike.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MinigameRun2Duck : MonoBehaviour {

	private GameObject system;


	void Start () {
		system = GameObject.Find("Game System");
	}

	void OnCollisionEnter2D (Collision2D coll) {
		Debug.Log(coll.gameObject.name);
		if (coll.gameObject.name == "Spike"){
			system.GetComponent<minigameRun2GameSystem>().gameOverFunction();
		}
	}
	
	void Update () {
	
	}
}
