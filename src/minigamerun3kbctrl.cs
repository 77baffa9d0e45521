/*
 * Moves the object right at speed 4 while the right-arrow flag is set, and plays the duck's run or
 * stand animation from its horizontal speed.
 */
using UnityEngine;



	public class minigamerun3kbctrl : KeyBoardCtrl {

	
		/// <summary>
		/// Sets the right-arrow flag directly.
		/// </summary>
		public void down(){
			key[KeyCode.RightArrow]=true;
		}
		public void up(){
			key[KeyCode.RightArrow]=false;
		}
		// Update is called once per frame
		void Update () {
			base.Update();
			// Reset every frame so the body halts whenever the flag is off.
			EasyAccessBase.G0_setSpeedX(this.gameObject,0);
			if(key[KeyCode.RightArrow]){
			 

			EasyAccessBase.G0_setSpeedX(this.gameObject,4);
			}
			if(key[KeyCode.LeftArrow]){
			}
			
			
			if (Mathf.Abs (this.gameObject.GetComponent<Rigidbody2D>().velocity.x) > 0.01) {
				DuckSpriteAnimationControl.setPlay(GameObject.Find("duck"),
				                                   DuckSpriteAnimationControl.ActingList.run, 0);
			} else {
				DuckSpriteAnimationControl.setPlay(GameObject.Find("duck"),
				                                   DuckSpriteAnimationControl.ActingList.stand, 0);
			}
		}
}
