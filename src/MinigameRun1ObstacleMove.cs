/*
 * Obstacles stay where they were spawned; each one frees a slot in obstacleCount and is destroyed
 * once it is 3 units beyond the view's left edge.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigameRun1ObstacleMove : MonoBehaviour {


	void Start () {
	
	}
	

	void Update () {

		//---move---//
		Vector3 pos = gameObject.transform.position;
		gameObject.transform.position = pos;
		//-----destroy when pass-----//
		if (Camera.main.transform.position.x - aspectset.horzExtent >= pos.x+3){
			MinigameRun1GameSystem.obstacleCount--;
			Destroy(gameObject);
		}
		//-----/destroy when pass-----//
	}
}
