/*
 * Scrolls a floor tile left and destroys it once it is past the camera, freeing a slot in its
 * layer's counter so Jump_1_GameSystem spawns a replacement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Jump_1_Floor : MonoBehaviour {

	public int id;

	void Start () {
	
	}
	

	void Update () {
		if (Time.deltaTime == 0){
			return;
		}
		//-----destroy-----//
		Vector3 camerapos = Camera.main.transform.position;
		Vector3 pos = transform.position;
		BoxCollider2D col = GetComponent<BoxCollider2D>();
		Bounds bb = col.bounds;
		// A tile with width 4 and max.x at -3 is removed once the camera x passes -1.
		if (bb.max.x + bb.size.x / 2 < camerapos.x){
			if (id == 2){
				Jump_1_GameSystem.floor2Count--;
			}else{
				Jump_1_GameSystem.floor1Count--;
			}
			Destroy (gameObject);
		}
		//-----/destroy-----//
		//-----move-----//
		if (id == 2){
			pos.x -= Jump_1_GameSystem.speed;
		}else{
			// Layer 1 scrolls at 30% of the speed.
			pos.x -= Jump_1_GameSystem.speed*0.3f;
		}
		transform.position = pos;
		//-----move-----//
	}
}
