using UnityEngine;

/// <summary>
/// Coin that survives creation with the current static coin chance, and is removed once 10 units
/// below the camera.
/// </summary>
public class climbing_3_coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		float chance = Random.Range (1, 100);
		if (chance < climbing_3_system.chanceSpawCoin) {
		} else {
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {


		Vector3 camPos = Camera.main.transform.position;
		Vector3 pos = transform.position;

		if (camPos.y - pos.y > 10.0f) {
			Destroy (gameObject);
		}
	}
}
