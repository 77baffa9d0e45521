/*
 * Each frame, keeps a UI element pinned to a world object by converting the target's world
 * position plus the offset (shiftX, shiftY) to a screen point through the main camera. For targets
 * whose name begins with 'p', it also keeps the element inside the camera view. It flips to the
 * mirrored offset at the right edge and clamps at the top.
 */
using UnityEngine;

public class uifollow : MonoBehaviour {
	public GameObject target;
	public float shiftX;
	public float shiftY;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Without a target the element stays where it is.
		if (target == null) {
			return;		

		}

		Vector2 _DestinationPos = GetComponent<RectTransform> ().position;
		// TransformPoint(Vector3.zero) is the target's world origin; _OppositePos uses the negated
		// offset for the right-edge flip.
		Vector2 _TargetPos = RectTransformUtility.WorldToScreenPoint (Camera.main, target.transform.TransformPoint (Vector3.zero)+ new Vector3 (shiftX, shiftY,0));
		Vector2 _OppositePos = RectTransformUtility.WorldToScreenPoint (Camera.main, target.transform.TransformPoint (Vector3.zero)+ new Vector3 (-shiftX, -shiftY,0));

		_DestinationPos.x = _TargetPos.x;
		_DestinationPos.y = _TargetPos.y;

		if(target.name[0]=='p')
		{
			RectTransform root= GameObject.Find("Canvas").GetComponent<RectTransform>();
			RectTransform rct = GetComponent<RectTransform>();
			
			// camright is the screen point of the camera's top-right corner, from its position
			// plus the aspectset extents.
			Vector2 camright =  RectTransformUtility.WorldToScreenPoint(Camera.main,
			                                                            new Vector3(Camera.main.transform.position.x+aspectset.horzExtent,Camera.main.transform.position.y+aspectset.vertExtent,Camera.main.transform.position.z ) );


			Debug.Log(rct.rect.width* rct.transform.localScale.x* root.localScale.x+","+camright.x+","+_DestinationPos.x);

			// Size in screen units is rect size times the element's and the Canvas's local scale.
			// With centre 950, width 200 and edge 1000, half the width overshoots, so the element
			// moves to the opposite side; the top is clamped so the upper half stays under
			// camright.y.
			float width=rct.rect.width* rct.transform.localScale.x* root.localScale.x;
			float height=rct.rect.height* rct.transform.localScale.y* root.localScale.y;
			
			if((_DestinationPos.x+width/2)>camright.x)
			{
				_DestinationPos.x =_OppositePos.x;
			}
			if(_DestinationPos.y+height/2>camright.y)
				_DestinationPos.y=camright.y-height/2;
		}
		GetComponent<RectTransform> ().position =_DestinationPos;
	}
}
