/*
 * Measures gate openings from the Ferr2D paths on the child objects top and bot. Start resets the
 * -10000 sentinels and calls getdata, which takes the highest vertex y at exactly x = -9.6 and x =
 * 9.6 on each path. It then turns these into edge heights and gap sizes against a total height of
 * 10.8.
 */
using UnityEngine;

public class swim4data : MonoBehaviour {
	GameObject top;
	GameObject bot;
	Ferr2D_Path topcld;
	Ferr2D_Path botcld;
	public float left_height= -10000, right_height= -10000, delta_height= -10000, ingatesize= -10000, outgatesize = -10000;
	void getdata() {
		top = transform.Find("top").gameObject;
		bot = transform.Find("bot").gameObject;
		topcld = top.GetComponent<Ferr2D_Path>();
		botcld = bot.GetComponent<Ferr2D_Path>();
		Debug.Log(topcld.pathVerts.Count);
		for(int i=0;i<topcld.pathVerts.Count;i++) {
			if(topcld.pathVerts[i].x == -9.6f) {
				if(topcld.pathVerts[i].y>outgatesize) {
					outgatesize = topcld.pathVerts[i].y;
				}
			}
		}
		for(int i=0;i<topcld.pathVerts.Count;i++) {
			if(topcld.pathVerts[i].x == 9.6f) {
				if(topcld.pathVerts[i].y>ingatesize) {
					ingatesize = topcld.pathVerts[i].y;
				}
			}
		}
		for(int i=0;i<botcld.pathVerts.Count;i++) {
			if(botcld.pathVerts[i].x == 9.6f) {
				if(botcld.pathVerts[i].y>right_height) {
					right_height = botcld.pathVerts[i].y;
				}
			}
		}
		for(int i=0;i<botcld.pathVerts.Count;i++) {
			if(botcld.pathVerts[i].x == -9.6f) {
				if(botcld.pathVerts[i].y>left_height) {
					left_height = botcld.pathVerts[i].y;
				}
			}
		}
		// Example: right_height 2 and a top vertex at 3 give 10.8 - 2 - 3 = 5.8; if no vertex
		// matched, the sentinels leave very large values.
		outgatesize = 10.8f -right_height -outgatesize;
		ingatesize = 10.8f -left_height -ingatesize;
		// Half the rise from the left edge to the right edge.
		delta_height = (right_height - left_height)/2;
	}
	// Use this for initialization
	void Start () {
		ingatesize = -10000;
		outgatesize = -10000;
		left_height = -10000;
		right_height = -10000;
		getdata();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
