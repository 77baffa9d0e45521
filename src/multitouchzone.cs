/*
 * Tracks which finger holds each on-screen zone: every frame a zone tests each touch against its
 * rectangle, claims a finger that begins or moves inside while free, and releases on end, cancel
 * or moving out. The static touchlist maps finger ids to zones and is cleared by every zone's
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class multitouchzone : MonoBehaviour {
	
	public static Dictionary<int,multitouchzone> touchlist = new Dictionary<int,multitouchzone>();
	public int touchindex=-1;
	void Start () {
		touchlist.Clear();
		this.touchindex = -1;
	}
	
	// Update is called once per frame
	void Update () {
		RectTransform trans = this.gameObject.GetComponent<RectTransform>();
		
		
		float factor = 1 ;
		// The rectangle treats the RectTransform position as its centre.
		Rect rec = new Rect(factor*(trans.position.x-trans.rect.width/2),factor*(trans.position.y-trans.rect.height/2),factor*trans.rect.width,factor*trans.rect.height);
		
		
		if(Input.touchCount > 0)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				int fingerId = Input.GetTouch(i).fingerId;
				// Since && binds tighter than ||, a canceled touch anywhere releases this zone,
				// and a touch ending inside removes that finger's entry even if another zone
				// claimed it.
				if( rec.Contains(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Ended ||
				Input.GetTouch(i).phase == TouchPhase.Canceled ||
				(this.touchindex ==fingerId && !rec.Contains(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Moved)
				)
				{
					if(touchlist.ContainsKey(fingerId))
					{
						touchlist.Remove(fingerId);
					}
					this.touchindex = -1;
				}
				else if(rec.Contains(Input.GetTouch(i).position) && this.touchindex == -1 && Input.GetTouch(i).phase == TouchPhase.Moved ||
				        rec.Contains(Input.GetTouch(i).position) && this.touchindex == -1 && Input.GetTouch(i).phase == TouchPhase.Began)
				{
					if(!touchlist.ContainsKey(fingerId))
					{
						touchlist[fingerId] = this;
					}
					touchindex = fingerId;
				}
			}
		}
		
	}
}
