using UnityEngine;

/// <summary>
/// Holds the path for one vine segment; the vine is destroyed once 10 units below the camera.
/// </summary>
public class climbing_3_vine : MonoBehaviour {

	public SWS.PathManager pathManage;
	public int spikeballTotal;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		Vector3 camPos = Camera.main.transform.position;
		Vector3 pos = transform.position;

		// checkout vine that off camera
		if (camPos.y - pos.y > 10.0f) {
			Destroy (gameObject);
		}
	}
}
