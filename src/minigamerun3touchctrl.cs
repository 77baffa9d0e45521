/*
 * Touch input for the run minigame. For each touch registered in multitouchzone.touchlist, the
 * right button sets this object's horizontal speed to 4 and plays the run animation. Any other
 * registered zone plays the stand animation. Without matching touches nothing changes, so the last
 * speed and animation remain.
 */
using UnityEngine;
public class minigamerun3touchctrl : MonoBehaviour {


	public GameObject buttonleft;
	public GameObject buttonright;
	
	// Update is called once per frame
	void Update () 
	{
		
		for(int t = 0 ; t < Input.touchCount ; t++)
		{
			int fingerId = Input.GetTouch(t).fingerId;
			if(multitouchzone.touchlist.ContainsKey(fingerId) ) 
			{
				// With several touches, the last one in the loop decides which animation is
				// played.
				if(multitouchzone.touchlist[fingerId].gameObject == buttonright)
				{
                    EasyAccessBase.G0_setSpeedX(gameObject, 4.0F);
                    DuckSpriteAnimationControl.setPlay(GameObject.Find("duck"),DuckSpriteAnimationControl.ActingList.run, 0 );
                }else
				{
                    DuckSpriteAnimationControl.setPlay(GameObject.Find("duck"),DuckSpriteAnimationControl.ActingList.stand, 0 );

                }
			}
		}
	}
}
