/*
 * Ends the climbing_3 game the first time an object named "DuckMaster" enters this spike's
 * trigger. In Start the spike keeps itself only if a roll from 1 to 99 falls below the shared
 * chanceSpawnSpike.
 */
using UnityEngine;

public class climbing_3_Spike : MonoBehaviour {

	private GameObject system;

	private bool allowCheck;

	void OnTriggerEnter2D(Collider2D other) {
		string name = other.gameObject.name;
		if (name == "DuckMaster") {
			if (allowCheck == true) {
				allowCheck = false;
				system.GetComponent <climbing_3_system>().gameover();
			}
		}

	}

	// Use this for initialization
	void Start () {
		allowCheck = true;

		system = GameObject.Find ("EventSystem");

		float chance = Random.Range (1, 100);
		if (chance < climbing_3_system.chanceSpawnSpike) {
		} else {
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
