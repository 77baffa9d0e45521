/*
 * Runs a rope-climbing dodge minigame from the camera. The player is placed along a swinging line
 * between apoint and bpoint and moves along it with buttons or arrow keys. A repeating timer calls
 * warn, which clones a warning sprite at a screen edge. When that warning's c4warn reaches full
 * opacity, it calls shoot, which fires a coin or an obstacle across the screen. Each second the
 * warning interval shrinks and the swing grows. Hitting an obstacle sets pause; once the player
 * falls below the view, coins are deposited, experience is awarded from the score and the end
 * scene loads.
 */
using UnityEngine;
using System.Collections;

public class climb4cam : MonoBehaviour {

	/// <summary>
	/// Scale grows 0.75 per second from zero. After passing 0.5 (about 0.67 s), alpha rises 1 per
	/// second, so the shot fires roughly a second later.
	/// </summary>
	public class c4warn : MonoBehaviour {
		float size;
		public float polar;
		void Update() {
			size += Time.deltaTime * 0.75f;
			this.transform.localScale = new Vector3 (size, size, size);
			if (size > 0.5) {
				SpriteRenderer sr = this.GetComponent<SpriteRenderer>();
				Color color = sr.color;
				color.a += Time.deltaTime;
				if (color.a > 1) {
					color.a = 1;
					Destroy(this.gameObject);
					// Unity defers Destroy to the end of the frame, so the name and position are
					// still readable here. The shot starts 2 units outward from the edge, opposite
					// its travel direction.
					Camera.main.GetComponent<climb4cam>().shoot(this.gameObject.name,this.gameObject.transform.position.x + polar * -2,this.gameObject.transform.position.y,polar);
				}
				sr.color = color;
					
			}
		}
	}
	/// <summary>
	/// Removes a fired object once it is more than 5 units past the horzExtent edge it is moving
	/// toward.
	/// </summary>
	public class c4out : MonoBehaviour {
		public bool inpool = true;
		void Update() {
			if (!inpool) {
				if ((this.GetComponent<Rigidbody2D>().velocity.x > 0 && this.transform.position.x > Camera.main.transform.position.x + aspectset.horzExtent + 5)
				    || (this.transform.position.x < Camera.main.transform.position.x - aspectset.horzExtent - 5 && this.GetComponent<Rigidbody2D>().velocity.x < 0)) {
					Destroy(this.gameObject);
				}
			}
		}
	}

	public bool pause = false;
	/// <summary>
	/// shootspeedpersec is subtracted from this each second down to shootfastest: from 1 by 0.1, it
	/// reaches 0.2 after about 8 seconds.
	/// </summary>
	public float shootdelay = 1f;
	public float shootspeedpersec = 0.1f;
	public float shootfastest = 0.2f;

	/// <summary>
	/// Percent chance that a warning becomes a coin: Random.Range(0,100) &lt; 10 holds for 10 of
	/// 100 values.
	/// </summary>
	public float coinrate = 10f;

	public float swing = 0.0f;
	/// <summary>
	/// Added each second and clamped to 0..1.5, so the swing peaks after about 15 seconds.
	/// </summary>
	public float swingpertime = 0.1f;

	public float time = 0;
	public float scorePerSec = 3;

	public int poolsize;
	public GameObject handpoint;
	public GameObject uphandpoint;
	public GameObject downhandpoint;
	public int handpointindex = 2;

	public float movespeed = 5;
	public float moveposition = 50;

	public float timecounter = 0;

	public bool up = false;
	public bool down = false;

	public ArrayList bulletpool;
	// The warning templates, found in Start: their clones take the same names, so a later lookup
	// could find a clone.
	GameObject wcorigin;
	GameObject worigin;

	/// <summary>
	/// On player contact, freezes Update through pause and clears the inputs. It also gives the
	/// player gravity so it falls, which the paused Update waits for before ending the game.
	/// </summary>
	public class c4dead : MonoBehaviour {
		void OnTriggerEnter2D(Collider2D other){
			if (other.gameObject == GameObject.Find("player")){
				climb4cam main = Camera.main.GetComponent<climb4cam>();
				main.pause = true;
				main.up = false;
				main.down = false;
				GameObject.Find("player").GetComponent<Rigidbody2D>().gravityScale = 1;
				DuckSpriteAnimationControl.setPlay(other.gameObject,DuckSpriteAnimationControl.ActingList.fall,1);
			}
		}
	}

	public void uppress(){
		up = true;
	}
	public void uprelease(){
		up = false;
	}
	public void downpress(){
		down = true;
	}
	public void downrelease(){
		down = false;
	}
	void warn(){
		Vector3 player = GameObject.Find ("player").transform.position;
		
		GameObject warn;
		GameObject newobj;
		c4warn warnscript;
		if (Random.Range(0,100) < coinrate) {
			warn = GameObject.Find("wc");
			newobj = Instantiate(wcorigin) as GameObject;
			// The clone is renamed to its template's name because shoot picks coin or obstacle
			// from the name c4warn passes on.
			newobj.name = "wc";
			warnscript = newobj.AddComponent<c4warn>();
			Color color =  newobj.GetComponent<SpriteRenderer>().color;
			color.a = 0;
			newobj.GetComponent<SpriteRenderer>().color = color;
			// Zero alpha and zero scale let c4warn grow and fade the warning in from nothing.
			newobj.transform.localScale = Vector3.zero;
		} else {
			warn = GameObject.Find("w");
			newobj = Instantiate(worigin) as GameObject;
			newobj.name = "w";
			warnscript = newobj.AddComponent<c4warn>();
			Color color = newobj.GetComponent<SpriteRenderer>().color;
			color.a = 0;
			newobj.GetComponent<SpriteRenderer>().color = color;
			newobj.transform.localScale = Vector3.zero;
		}
		// A left-edge warning gets polar 1 and fires rightward; a right-edge one gets -1. Its
		// height is random within vertExtent-2 of the camera centre.
		if (Random.Range(0,100) < 50) {
			newobj.transform.position = new Vector3(Camera.main.transform.position.x-aspectset.horzExtent+1,Camera.main.transform.position.y
			                                             + Random.Range(-aspectset.vertExtent + 2,aspectset.vertExtent - 2),player.z);
			warnscript.polar = 1;
		} else {
			newobj.transform.position = new Vector3(Camera.main.transform.position.x+aspectset.horzExtent-1,Camera.main.transform.position.y
			                                             + Random.Range(-aspectset.vertExtent + 2,aspectset.vertExtent - 2),player.z);
			warnscript.polar = -1;
		}
		// About 30% of warnings are moved to the player's current height.
		if (Random.Range(0,100) < 30) {
			Vector3 pos = newobj.transform.position;
			pos.y = GameObject.Find("player").transform.position.y;
			newobj.transform.position = pos;
		}
	}

	void shoot(string ty,float x,float y,float polar){

		int index = Random.Range (0, bulletpool.Count-1);
		Debug.Log (ty);
		GameObject origin;
		GameObject bullet;
		if (ty == "wc") {
			origin = GameObject.Find("coin master");
			bullet = GameObject.Instantiate(origin);
			bullet.name = "coin";
			bullet.AddComponent<c4out>().inpool = false;
		} else{
			origin = GameObject.Find("bullet master");
			bullet = GameObject.Instantiate(origin);
			bullet.name = "obst";
			bullet.AddComponent<c4dead>();
			bullet.AddComponent<c4out>().inpool = false;
		}

		Rigidbody2D bulletrig = bullet.GetComponent<Rigidbody2D>();
		// With zero gravity the shot flies straight. Its speed is 8 or 9 because the integer
		// maximum is excluded, and its x scale is mirrored by polar to face its travel.
		bulletrig.gravityScale = 0;
		Vector3 player = GameObject.Find ("player").transform.position;
		bullet.transform.position = new Vector3 (x, y, player.z);
		bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(8,10)*polar,0);
		Vector3 scale = bullet.transform.localScale;
		scale.x = scale.x * polar;
		bullet.transform.localScale = scale;
	}

	void Start () {
		shootcurrentdelay = 1f;
		gameend = false;
		up = false;
		down = false;
		time = 0;
		timecounter = 0;
		handpointindex = 6;
		moveposition = 50;
		// With index 6, this finds "chain 6", "chain 7" and "chain 5".
		handpoint = GameObject.Find ("chain "+handpointindex);
		uphandpoint = GameObject.Find ("chain "+(handpointindex+1));
		downhandpoint = GameObject.Find ("chain "+(handpointindex-1));
		bulletpool = new ArrayList ();
		wcorigin = GameObject.Find ("wc");
		worigin = GameObject.Find ("w");
		if (AssignControl.keyboard) {
			Destroy(GameObject.Find("Canvas"));
		}
	}
	float shootcurrentdelay = 1f;
	bool gameend = false;
	void Update () {
		if (pause) {
			// gameend keeps the coin deposit, experience award and scene load to a single time.
			if (GameObject.Find ("player").transform.position.y < this.transform.position.y -aspectset.vertExtent-3  && !gameend) {
				gameend = true;
				CoinSystem.deposit();
				AccessData.addExp(AccessData.typeEXP.expClimb, MinigameInformationUI.score);
				AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
			}
			return;
		}
		shootcurrentdelay -= Time.deltaTime;
		if (shootcurrentdelay < 0) {
			warn();
			shootcurrentdelay = shootdelay;
		}
		time += Time.deltaTime;
		timecounter += Time.deltaTime;
		// The counter is reset rather than reduced, so each ramp step takes just over a second of
		// frames.
		if (timecounter > 1) {
			timecounter = 0;
			shootdelay -= shootspeedpersec;
			if (shootdelay < shootfastest){
				shootdelay = shootfastest;
			}
			swing += swingpertime;
			if (swing > 1.5f) {
				swing = 1.5f;	
			}
			if (swing < 0f) {
				swing = 0f;
			}
		}

		//move chain
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			up = true;
		}
		if (Input.GetKeyUp (KeyCode.UpArrow)) {
			up = false;	
		}
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			down = true;	
		}
		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			down = false;	
		}
		if (up) {
			DuckSpriteAnimationControl.setPlay(GameObject.Find("player"),DuckSpriteAnimationControl.ActingList.climbRope_up,0);
			moveposition += movespeed * Time.deltaTime;
		} else if (down) {
			DuckSpriteAnimationControl.setPlay(GameObject.Find("player"),DuckSpriteAnimationControl.ActingList.climbRope_down,0);
			moveposition -= movespeed * Time.deltaTime;
		} else {
			DuckSpriteAnimationControl.setPlay(GameObject.Find("player"),DuckSpriteAnimationControl.ActingList.climbRope_still,0);
		}
		// moveposition is a percentage along the rope, kept between 10 and 90.
		if (moveposition > 90) {
			moveposition = 90;
		}
		if (moveposition < 10) {
			moveposition = 10;
		}

		GameObject apoint = GameObject.Find ("apoint");
		GameObject bpoint = GameObject.Find ("bpoint");
		GameObject player = GameObject.Find ("player");
		Vector2 swingvec = (Vector2)bpoint.transform.position;
		// Only bpoint's x swings, as swing·cos(2.5·time), with a period of about 2.51 s. At swing
		// 1.5 it moves between -1.5 and 1.5.
		swingvec.x = swing * Mathf.Cos (time * 2.5f);
		bpoint.transform.position = (Vector3)swingvec;
		Debug.Log (moveposition);
		// The player sits moveposition percent of the way from bpoint to apoint (50 is the
		// midpoint), then shifts 0.4 left at z -1.
		Vector3 newplayerpos = bpoint.transform.position + (apoint.transform.position-bpoint.transform.position) * moveposition/100;
		newplayerpos.x = newplayerpos.x - 0.4f;
		newplayerpos.z = -1;
		player.transform.position = newplayerpos;
		
		float angle = Mathf.Atan2 (apoint.transform.position.y - bpoint.transform.position.y, apoint.transform.position.x - bpoint.transform.position.x);
		Quaternion rot = player.transform.rotation;
		// Subtracting 90 leaves the player upright when apoint is straight above bpoint, since
		// Atan2 then gives 90 degrees.
		rot.eulerAngles = new Vector3 (0,0,angle * 180 / Mathf.PI - 90);
		player.transform.rotation = rot;
		//SCORE
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		// The score grows with survival time: 20 seconds at 3 per second gives 60.
		MinigameInformationUI.score = time*scorePerSec;
	}
}
