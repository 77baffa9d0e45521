using UnityEngine;

public class climb3point : MonoBehaviour {
	public Transform cam;
	public float startang;
	public Vector3 startpos;
	public Vector3 campos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The template named "point" is left alone; only clones drift.
		if (this.gameObject.name != "point") {
			climb3cam main = Camera.main.GetComponent<climb3cam>();
			if (!main.wait) {
				Vector3 pos = transform.position;
				// While the view rolls, clones drift against the tapped side at 0.05 units per
				// frame.
				pos.x += main.dir * -0.05f;
				transform.position = pos;
			}
		}
	}
}
