/*
 * Coins stay put while the camera passes, and each one is destroyed once it is 2 units beyond the
 * left edge of the view.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MinigameRun1Coin : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {

		//-----destroy when pass-----//
		Vector3 pos = transform.position;
		if (Camera.main.transform.position.x - aspectset.horzExtent >= pos.x+2){
			Destroy(gameObject);
		}
		//-----/destroy when pass-----//
	}
}
