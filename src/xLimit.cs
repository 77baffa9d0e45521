/*
 * Sets this object's x to follow lookat while keeping a view of half-width aspectset.horzExtent
 * inside the two limits; limits closer than the view width centre it between them.
 */
using UnityEngine;

public class xLimit : MonoBehaviour {
	public GameObject leftlimit;
	public GameObject rightlimit;



	public GameObject lookat;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 nPos = transform.position;
		nPos.x = lookat.transform.position.x;

		if(rightlimit.transform.position.x - leftlimit.transform.position.x < aspectset.horzExtent*2)
		{
			nPos.x = (leftlimit.transform.position.x+rightlimit.transform.position.x)/2;
		}else
		if(leftlimit.transform.position.x > nPos.x-aspectset.horzExtent)
		{
			// With limits at 0 and 20, horzExtent 5 and lookat at 2, the left edge would sit at
			// -3, so x becomes 5.
			nPos.x = leftlimit.transform.position.x+aspectset.horzExtent;
		}else if(rightlimit.transform.position.x < nPos.x+aspectset.horzExtent)
		{
			nPos.x = rightlimit.transform.position.x-aspectset.horzExtent;
		}

		transform.position = nPos;
		
	}
}
