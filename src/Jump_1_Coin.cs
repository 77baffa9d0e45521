/*
 * Scrolls a coin left by the shared game speed each frame and destroys it once it is more than 10
 * units left of the camera.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Jump_1_Coin : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
		if (Time.deltaTime == 0){
			return;
		}
		//-----destroy-----//
		Vector3 camerapos = Camera.main.transform.position;
		Vector3 pos = transform.position;
		if (camerapos.x-pos.x > 10){
			Destroy(gameObject);
		}
		//-----/destroy-----//
		//-----move-----//
		pos.x -= Jump_1_GameSystem.speed;
		transform.position = pos;
		//-----move-----//
	}
}
