using UnityEngine;

/// <summary>
/// Asks the system for the next pole once the camera has risen 2 units above it, and destroys
/// itself below the camera's groundbox.
/// </summary>
public class Climbing_1_Pole : MonoBehaviour {

	private GameObject removeLine;
	private GameObject system;

	private bool allowCreateNewpole;

	// Use this for initialization
	void Start () {
		allowCreateNewpole = true;

		removeLine = GameObject.Find ("Main Camera/groundbox");
		system = GameObject.Find ("EventSystem");
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 pos = gameObject.transform.position;
		Vector3 removeLinePos = removeLine.transform.position;
		Vector3 cameraPos = Camera.main.transform.position;

		// check pole new pole
		if(cameraPos.y-pos.y > 2.0f && allowCreateNewpole==true) {
			// Cleared before the call so each pole adds at most one successor.
			allowCreateNewpole = false;
			system.GetComponent<Climbing_1_GameSystem> ().managePole ();
		}

		// check pole to remove
		if (pos.y < removeLinePos.y) {
			Destroy (gameObject);
		}
	}
}
