/*
 * Floor tiles extend the track by cloning themselves: once the camera is 3 units past a tile, the
 * tile places one copy right after its own width, and it destroys itself 18 units behind the
 * view's left edge.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigameRun1Floor : MonoBehaviour {

	private bool nextBuild;
	private GameObject nextFloorObj;

	void Start () {
		nextBuild = false;
	}
	

	void Update () {
		Vector3 pos = gameObject.transform.position;
		//---next build part---//
		if (Camera.main.transform.position.x - pos.x > 3 && !nextBuild){
			// Set before cloning, so each tile spawns only one successor.
			nextBuild = true;
			nextFloorObj = Instantiate(gameObject);
			float x = transform.position.x + GetComponent<BoxCollider2D>().bounds.size.x;
			Vector3 pos2 = nextFloorObj.transform.position;
			pos2.x = x;
			nextFloorObj.transform.position = pos2;
		}
		//-----destroy-----//
		if (Camera.main.transform.position.x - aspectset.horzExtent > pos.x+18){
			Destroy(gameObject);
		}
	}
}
