using UnityEngine;

/// <summary>
/// End marker of a vine path; when the duck reaches it, the system advances to the next path.
/// </summary>
public class climbing_3_WayEnd : MonoBehaviour {

	private GameObject system;

	private bool allowCheck;

	void OnTriggerEnter2D(Collider2D other) {
		string name = other.gameObject.name;
		if (name == "duck") {
			if (allowCheck == true) {
				// Cleared first so a repeated trigger cannot skip a vine.
				allowCheck = false;
				system.GetComponent <climbing_3_system>().gotoNextPath();
			}
		}
	}

	// Use this for initialization
	void Start () {
		allowCheck = true;
		system = GameObject.Find ("EventSystem");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
