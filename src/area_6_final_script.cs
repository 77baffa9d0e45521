/*
 * Drives the player in the final race. Arrow keys, or the on-screen buttons through arrowdown and
 * arrowup, set left/right flags and trigger jumps. Update turns these flags into horizontal
 * velocity on movebody's Rigidbody2D, adding the velocity of the platform underfoot. Start adds
 * sensor components at runtime: a foot sensor reports ground and the current platform, and left
 * and right sensors stop movement into whatever they touch. A four-second countdown holds both
 * player and boss. When it ends, cdpos is scaled to zero, and later frames use that scale as the
 * "race started" flag.
 */
using UnityEngine;

public class area_6_final_script : MonoBehaviour {
	public bool keyright=false;
	public bool keyleft=false;
	public GameObject movebody;
	public Rigidbody2D rb;
	public float xSpeed=5;
	public Rigidbody2D currentGround;
	public float jumppower=500;
	public float delaystart=4;

	public a6footscript groundReport;
	public a6LRscript leftReport;
	public a6LRscript rightReport;
	public GameObject image;
	public GameObject checkOnGround;
	public GameObject checkLeft;
	public GameObject checkRight;
	public float sensorFar;
	public float sensorSlope;

	public float sumspeed=0;


	public float direction=0;


	/// <summary>
	/// Entry point for the on-screen buttons. It mirrors the keyboard handling in Update, except
	/// that button presses are not blocked during the countdown.
	/// </summary>
	public void arrowdown(string d)
	{
		if(d=="up")
		{
			if(groundReport.ground)
			{
				rb.AddForce(new Vector2(0,jumppower));
				// Clearing ground at once allows only one jump until the foot sensor reports
				// ground again.
				groundReport.ground=false;
			}
		}

		if(d=="left")
		{
			keyleft=true;
			// A negative x scale mirrors the duck sprite to face left.
			GameObject.Find("DuckMasterPlayer").transform.localScale=new Vector3(-0.2f,0.2f,1f);
			
		}
		if(d=="right")
		{
			keyright=true;
			GameObject.Find("DuckMasterPlayer").transform.localScale=new Vector3(0.2f,0.2f,1f);
		}
	}

	public void arrowup(string d)
	{
		if(d=="left")
		{
			keyleft=false;
		}
		if(d=="right")
		{
			keyright=false;
		}
	}

	public GameObject leftbutton;
	public GameObject rightbutton;
	public GameObject jumpbutton;

	// Use this for initialization
	void Start () {
		// With keyboard control, the on-screen controller canvas is hidden.
		if(AssignControl.keyboard)
		{
			GameObject.Find("Controller canvas").SetActive(false);
		}
		currentGround = null;
		rb = movebody.GetComponent<Rigidbody2D>();
		image=GetComponent<AttachImage>().image;
		// Sensors are created here, so their references and offsets are only valid after Start.
		groundReport=checkOnGround.AddComponent<a6footscript>();
		leftReport=checkLeft.AddComponent<a6LRscript>();
		rightReport=checkRight.AddComponent<a6LRscript>();
		groundReport.body=this.gameObject;
		groundReport.mbody=movebody;
		leftReport.body=this.gameObject;
		rightReport.body=this.gameObject;
		leftReport.foot= checkOnGround;
		rightReport.foot= checkOnGround;
		// The left sensor sits sensorFar to the left and the right one sensorFar to the right,
		// both raised by sensorSlope.
		leftReport.far=-sensorFar;
		rightReport.far=sensorFar;
		leftReport.slope=sensorSlope;
		rightReport.slope=sensorSlope;



		startcount = Instantiate(Resources.Load ("tounament prf/countDown_start_obj")as GameObject);
		GameObject cdpos = GameObject.Find ("cdpos");
		Vector3 pos = cdpos.transform.position;
		pos.x = Camera.main.transform.position.x;
		pos.y = Camera.main.transform.position.y;
		cdpos.transform.position = pos;
		startcount.transform.parent = cdpos.transform;
		// The countdown is always 4 seconds, whatever the inspector holds.
		delaystart = 4;
		rb.freezeRotation=true;

		//delay start
		GameObject boss = GameObject.Find("Final Boss");
		Debug.Log (boss.GetComponents<SWS.splineMove> ().Length);
		SWS.splineMove spmove = boss.GetComponent<SWS.splineMove>();
		// The boss stays paused until Update resumes it when the countdown ends.
		spmove.Pause(0);



	}
	
	void FixedUpdate () {

	}


	public GameObject startcount;

	// Update is called once per frame
	void Update () {
		GameObject cdpos = GameObject.Find ("cdpos");
		Vector3 pos = cdpos.transform.position;
		pos.x = Camera.main.transform.position.x;
		pos.y = Camera.main.transform.position.y;
		cdpos.transform.position = pos;


		delaystart-=Time.deltaTime;
		// Zeroing cdpos's scale makes this block run only once; the same scale check then lets
		// input through.
		if(delaystart<=0 &&cdpos.transform.localScale!=Vector3.zero)
		{
			GameObject boss = GameObject.Find("Final Boss");
			SWS.splineMove spmove = boss.GetComponent<SWS.splineMove>();
			spmove.Resume();
			cdpos.transform.localScale=Vector3.zero;
			rb.WakeUp();
			rb.freezeRotation=false;
		}

		// The body is followed even during the countdown, but the return below skips all input and
		// movement until the race starts.
		this.transform.position = movebody.transform.position+new Vector3(0,0.5f,0);
		if(cdpos.transform.localScale!=Vector3.zero)
			return;
		checkOnGround.transform.position=movebody.transform.position+new Vector3(0,-0.5f,0);
		if(Input.GetKeyDown (KeyCode.RightArrow))
		{
			keyright=true;
			GameObject.Find("DuckMasterPlayer").transform.localScale=new Vector3(0.2f,0.2f,1f);

		}
		if(Input.GetKeyUp (KeyCode.RightArrow))
		{
			keyright=false;
		}
		if(Input.GetKeyDown (KeyCode.LeftArrow))
		{
			keyleft=true;
			GameObject.Find("DuckMasterPlayer").transform.localScale=new Vector3(-0.2f,0.2f,1f);

		}
		if(Input.GetKeyUp (KeyCode.LeftArrow))
		{
			keyleft=false;
		}


		// Right gives 1 unless its sensor touches something, left gives -1 unless blocked, and
		// both or neither gives 0.
		direction=0;
		if(keyright&&!rightReport.ground)
		{
			direction=1;
		}
		if(keyleft&&!leftReport.ground)
		{
			direction=-1;
		}
		if(!keyleft&&!keyright)
		{
			direction=0;
		}
		if(keyleft&&keyright)
		{
			direction=0;
		}

		if(direction!=0)
		{
			DuckSpriteAnimationControl.setPlay(GameObject.Find("DuckMasterPlayer"),DuckSpriteAnimationControl.ActingList.run, 0); 
		}
		else
		{
			DuckSpriteAnimationControl.setPlay(GameObject.Find("DuckMasterPlayer"),DuckSpriteAnimationControl.ActingList.stand,0); 
		}

		if(currentGround!=null)
		{
			Debug.Log(currentGround+","+currentGround.velocity.x);
			// The platform's speed is added: xSpeed 5, direction 1, platform moving at -2 gives 3.
			sumspeed=xSpeed*direction+currentGround.velocity.x;
		
		}
		else
		{
			sumspeed=xSpeed*direction;
		}

		if(rb.velocity.x!=sumspeed)
		{
			// With no input, the body closes a fifth of the gap each frame, e.g. 5 → 4 → 3.2
			// toward 0. With input, it jumps straight to the target and keeps its vertical speed.
			if(direction==0)
			{
				Vector2 vel=rb.velocity;
				vel.x+=(sumspeed-vel.x)/5f;
				rb.velocity=vel;
			}
			else
			{
				rb.velocity=new Vector2(sumspeed,rb.velocity.y);
			}
		}
		
		if(Input.GetKeyDown (KeyCode.UpArrow))
		{
			if(groundReport.ground)
			{
				rb.AddForce(new Vector2(0,jumppower));
				groundReport.ground=false;
			}
		}



	}
	
	/// <summary>
	/// Side sensor that follows body each frame at offset (far, slope). It holds one flag for all
	/// contacts, so leaving any qualifying object clears it even while another still overlaps.
	/// </summary>
	public class a6LRscript : MonoBehaviour{
		
		public GameObject body;
		public GameObject foot;
		public bool ground = false;
		public float far;
		public float slope;
		
		void Update () {
			this.transform.position=body.transform.position+new Vector3(far,slope,0);
		}
		
		
		
		void OnTriggerEnter2D(Collider2D other) {		
			
			char[] spearator = {' '};
			// Names are split on spaces, so any object whose first word is checkpoint is ignored.
			if(other.gameObject!=body && other.gameObject!=foot && other.gameObject.name.Split(spearator)[0] != "checkpoint")
			{
				ground=true;
			}
		}
		
		
		void OnTriggerExit2D(Collider2D other) {			
			
			char[] spearator = {' '};
			if(other.gameObject!=body && other.gameObject!=foot && other.gameObject.name.Split(spearator)[0] != "checkpoint")
			{
				ground=false;
			}
			
		}
	}

		/// <summary>
		/// Foot sensor that reports ground to the owning area_6_final_script and records the
		/// platform's Rigidbody2D as currentGround.
		/// </summary>
		public class a6footscript : MonoBehaviour{
			
			public GameObject body;
			public GameObject mbody;
			public bool ground = false;
			void Update () {

				
			}
			
			
			void OnTriggerEnter2D(Collider2D other) {
				
				char[] spearator = {' '};
				
				if(other.gameObject!=body && other.gameObject!=mbody && other.gameObject.name.Split(spearator)[0] != "checkpoint")
				{
					ground=true;
					// A platform without a Rigidbody2D leaves currentGround null, so Update adds
					// no platform speed.
					body.GetComponent<area_6_final_script>().currentGround=other.gameObject.GetComponent<Rigidbody2D>();
					BasicAnimationScript bas = other.gameObject.GetComponent<BasicAnimationScript>();
					if(bas!=null)
					{
						// Landing on a platform that has a BasicAnimationScript resumes its
						// animation.
						bas.Play();
					}
				}
				
			}

			/// <summary>
			/// Re-asserting ground each physics step restores it after a jump clears the flag while
			/// the feet are still touching, or after leaving one of two overlapping platforms.
			/// </summary>
			void OnTriggerStay2D(Collider2D other) {
				
				char[] spearator = {' '};
				
				if(other.gameObject!=body && other.gameObject!=mbody && other.gameObject.name.Split(spearator)[0] != "checkpoint")
				{
					ground=true;
					body.GetComponent<area_6_final_script>().currentGround=other.gameObject.GetComponent<Rigidbody2D>();
				}
				
			}
			
			
			void OnTriggerExit2D(Collider2D other) {	
				
				// Exit has no checkpoint check, so leaving a checkpoint also clears ground until
				// the next Stay sets it again.
				if(other.gameObject!=body && other.gameObject!=mbody)
				{
					ground=false;
					body.GetComponent<area_6_final_script>().currentGround=null;
				}
				
			}

		}
}
