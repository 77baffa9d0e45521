/*
 * Destroys this obstacle once it is below the overbox object under Main Camera, checked every
 * frame.
 */
using UnityEngine;

public class Fly_1_Obstacle : MonoBehaviour {
	private Vector3 removePos;
	private Vector3 myPos;
	private GameObject system;
	private GameObject lineRemove;
	private void _destroy(){
		Destroy(this.gameObject);
	}
	void Start () {
		system = GameObject.Find("EventSystem");
		lineRemove = GameObject.Find("Main Camera/overbox");
	}

	void Update () {
		removePos = lineRemove.transform.position;
		myPos = transform.position;
		
		if(myPos.y < removePos.y){
			_destroy();
		}
	}
}
