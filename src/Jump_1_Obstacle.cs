/*
 * Scrolls an obstacle left with the shared speed; once it is more than 10 units behind the camera,
 * it decrements obstacleCount and destroys itself, so the game system spawns the next one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Jump_1_Obstacle : MonoBehaviour {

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
			Jump_1_GameSystem.obstacleCount--;
			Destroy(gameObject);
		}
		//-----/destroy-----//
		//-----move-----//
		pos.x -= Jump_1_GameSystem.speed;
		transform.position = pos;
		//-----move-----//
	}
}
