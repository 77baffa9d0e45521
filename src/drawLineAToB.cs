using UnityEngine;

public class drawLineAToB : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Draws from this object to the joint's connected body. Both components and a connected
		// body must exist every frame.
		LineRenderer lineRenderer = GetComponent<LineRenderer>(); //Drag the line renderer to this object in the inspector
		DistanceJoint2D joint = GetComponent<DistanceJoint2D>();
		GameObject other = joint.connectedBody.gameObject;
		
		lineRenderer.SetPosition(0, transform.position); //x,y and z position of the starting point of the line
		lineRenderer.SetPosition(1, other.transform.position); //x,y and z position of the end point of the line
	}
}
