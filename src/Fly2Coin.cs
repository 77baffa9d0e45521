/*
 * Destroys this object once it is more than half GetSizeMinigameCamera.height below the camera.
 */
using UnityEngine;

public class Fly2Coin : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if(transform.position.y < Camera.main.transform.position.y - GetSizeMinigameCamera.height/2){
			Destroy(gameObject);
		}
	}
}
