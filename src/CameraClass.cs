using UnityEngine;

/// <summary>
/// Race camera: keeps its x and y on the racer it looks at, at its own depth.
/// </summary>
public class CameraClass : MonoBehaviour {

	public GameObject m_look;

	void Update () {
		Vector3 p = m_look.transform.position;
		transform.position = new Vector3 (p.x, p.y, transform.position.z);
	}
}
