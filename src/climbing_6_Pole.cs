using UnityEngine;

public class climbing_6_Pole : MonoBehaviour {

	private GameObject system;

	// Use this for initialization
	void Start () {
		system = GameObject.Find ("EventSystem");
	}
	
	// Update is called once per frame
	void Update () {

		// check pole to remove
		Vector3 pos = transform.position;
		// The shared poleCount is decremented just before destroying, so the count stays in step
		// with the poles still alive.
		if (Camera.main.transform.position.y - pos.y > 10.0f) {
			climbing_6_System.poleCount--;
			Destroy (gameObject);
		}
	}
}
