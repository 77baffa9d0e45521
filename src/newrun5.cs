/*
 * Runs a side-scrolling minigame in which the player hops from block to block under a ceiling that
 * rises, drops and crushes in a repeating cycle. addOne builds each ground block with a linked
 * blockrec and a flipped ceiling piece parented under top. blockrec recycles a block that scrolls
 * off screen by appending a new one, so the row keeps its length. The nested plc component on the
 * player sets currectrec on landing and ends the run on ceiling contact during the crush states.
 * Update reads input, applies jump forces from jumpPower, ramps difficulty each second and steps
 * the ceiling state machine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class newrun5: MonoBehaviour {
	[System.Serializable]
	public class blockrec:MonoBehaviour {
		public GameObject top;
		public int before;
		public int current;
		public int after;
		public blockrec next;
		public blockrec prev;
		public bool killer;
		void Update() {
			// Once the block is more than 3 units past the left edge of the view, tl moves to this
			// block's right edge, the block and its ceiling piece are destroyed and addOne(-1)
			// appends a random block, keeping the count steady.
			if (transform.position.x < Camera.main.transform.position.x - aspectset.horzExtent - 3.0f) {
				var x = GameObject.Find("tl").transform.position;
				x.x = gameObject.transform.position.x + newrun5.icesize.x / 2f;
				GameObject.Find("tl").transform.position = x;
				Destroy(top);
				Destroy(gameObject);
				Camera.main.GetComponent<newrun5>().addOne(-1);
			}
		}
	}
	/// <summary>
	/// Sits on each ceiling piece so the reshuffle in Update can reach its blockrec; free means
	/// raised 2 units with no collider.
	/// </summary>
	public class blockpair:MonoBehaviour {
		public GameObject ground;
		public blockrec br;
		public bool free;
		public int rnd;
	}
	public class plc:MonoBehaviour {
		bool over;
		void OnCollisionEnter2D(Collision2D coll) {
			// Touching anything not named deadtop counts as landing: its blockrec becomes
			// currectrec, which re-enables jumping in Update.
			if (coll.gameObject.name != "deadtop") {
				Camera.main.GetComponent<newrun5>().currectrec = coll.gameObject.GetComponent<newrun5.blockrec>();
				DuckSpriteAnimationControl.setPlay(GameObject.Find("player"), DuckSpriteAnimationControl.ActingList.stand, 0);
			} else {
				var c = coll;
				Debug.Log(c.gameObject.transform.position.x -gameObject.transform.position.x);
				// The difference is negative or small when the piece is overhead or just ahead,
				// and that kills only in states 3 or 4; over limits the rewards and scene load to
				// one call.
				if (c.gameObject.transform.position.x -gameObject.transform.position.x < 1.6f) {
					if (!over && (Camera.main.GetComponent<newrun5>().state == 3 || Camera.main.GetComponent<newrun5>().state == 4)) {
						over = true;
						AccessData.addExp(AccessData.typeEXP.expRun, MinigameInformationUI.score);
						CoinSystem.deposit();
						AutoFade.LoadLevel("minigame_endscene", 2f, 2f, Color.white);
					}
				} else {
					// A piece 1.6 or more units ahead means the player hit its side: push them
					// left and up, and set back so Update clamps the retreat to one block.
					var v = gameObject.GetComponent<Rigidbody2D>().velocity;
					v.x = -5f;
					v.y = 2f;
					gameObject.GetComponent<Rigidbody2D>().velocity = v;
					Camera.main.GetComponent<newrun5>().back = true;
				}
			}
		}
		void OnTriggerEnter2D(Collider2D other) {
			if (other.gameObject.name == "deadtop") {
				// Same end-of-run check for trigger contact, with a 95-unit margin in place of the
				// 1.6 distance.
				if (gameObject.transform.position.x > other.gameObject.transform.position.x -95f ){
					if (!over && (Camera.main.GetComponent<newrun5>().state == 3 || Camera.main.GetComponent<newrun5>().state == 4)) {
						over = true;
						AccessData.addExp(AccessData.typeEXP.expRun, MinigameInformationUI.score);
						CoinSystem.deposit();
						AutoFade.LoadLevel("minigame_endscene", 2f, 2f, Color.white);
					}
				}
			}
		}
	}
	/// <summary>
	/// Countdown in seconds shared by states 2 and 4.
	/// </summary>
	public float staycount;
	public float upspeed = 5f;
	public float downspeed= 5f;
	public float staytime = 3f; //upsopped duration
	public float upspeed_inc = 0.1f;
	public float downspeed_inc = 0.1f;
	public float staytime_dec = 0.1f;

	public float upspeed_max = 10f;
	public float downspeed_max = 10f;
	public float staytime_min = 1f;
	public float spacerate= 70;// 공중으로 갈 비율
	public float spacerate_dec =1;
	public float spacerate_min = 10f;
	/// <summary>
	/// Seconds left until the next difficulty step in Update.
	/// </summary>
	public float sec = 1;
	/// <summary>
	/// Percent chance per block; at 100 every block gets a coin, since Random.Range(0, 100) returns
	/// 0 to 99.
	/// </summary>
	public float coinrate = 100;// block coin rate
	public float scoreAmp = 0.5f;
	public float shake = 1.5f;
	public void bclick() { goback=true;}
	public void bclickup() { goback = false; }
	public void click(){go=true;}
	public void clickup() {go = false; }
	public GameObject ice;
	public GameObject icetop;
	public float[] height;
	/// <summary>
	/// Entries 0 to 8 are indexed from*3+to over the three height indices, so from 1 to 2 uses
	/// entry 5; entry 9 is added to every jump.
	/// </summary>
	public Vector2[] jumpPower;
	public int blockcount;
	/// <summary>
	/// Static so blockrec can read it; measured once in Start.
	/// </summary>
	public static Vector2 icesize;
	public GameObject top;
	public GameObject player;
	/// <summary>
	/// Player x at takeoff; Update keeps the player within one block width of it.
	/// </summary>
	public float jumpx;
	/// <summary>
	/// Appends block number blockcount centred at (blockcount+0.5)*icesize.x, so blockcount 2 sits
	/// at 2.5 widths; r picks the height index, -1 means random 0 to 2, and free can force an open
	/// ceiling but cannot prevent a random one.
	/// </summary>
	public void addOne(int r = -1, bool free=false) {
		var block = Instantiate(ice);
		var pp = block.transform.position;
		int rnd = UnityEngine.Random.Range(0, 3);
		if(r!=-1) {
			rnd = r;
		}
		pp.x = icesize.x * blockcount+icesize.x/2;
		pp.y = -8f + height[rnd];
		block.transform.position = pp;
		block.AddComponent<BoxCollider2D>();
		var rec = block.AddComponent<blockrec>();
		rec.current = rnd;
		rec.prev = null;
		// Completes the previous tail's forward link so its after index and next exist before the
		// player can jump from it.
		if (afterrec!=null) {
			afterrec.after = rnd;
			afterrec.next = rec;
		}
		afterrec = rec;
		if (UnityEngine.Random.Range(0, 100) < coinrate) {
			var coin = CoinSystem.createCoin(player, GameObject.Find("coin"), 1f);
			var cc = coin.transform.position;
			cc.x = pp.x;
			cc.y = -2.2f + height[rnd];
			coin.transform.position = cc;
		}
		var ceilingPiece = Instantiate(ice);
		var pair = ceilingPiece.AddComponent<blockpair>();
		pair.ground = block;
		pair.br = rec;
		pair.rnd = rnd;
		ceilingPiece.name = "deadtop";
		ceilingPiece.transform.parent = top.transform;
		var pp2 = ceilingPiece.transform.localPosition;
		pp2.x = icesize.x * blockcount+icesize.x /2;
		pp2.y = 2.27f + height[rnd];
		// From 70 with a step of 1, the open-ceiling chance is 69% on the first block and bottoms
		// out at spacerate_min after 60 blocks.
		spacerate -= spacerate_dec;
		if (spacerate < spacerate_min) {
			spacerate = spacerate_min;
		}
		if (UnityEngine.Random.Range(0, 100) < spacerate) {
			free = true;
		}
		pair.free = free;
		 rec.killer = true;
		// An open piece sits 2 units higher, gets no collider and leaves the block safe to enter.
		if ( free) {
			pp2.y = 2.27f + height[rnd]+2f;
			rec.killer = false;
		}
		ceilingPiece.transform.localPosition = pp2;
		var ss = ceilingPiece.transform.localScale;
		// Flips the ice mesh upside down to form the ceiling.
		ss.y = -1f;
		ceilingPiece.transform.localScale = ss;
		if (!free) {
			ceilingPiece.AddComponent<BoxCollider2D>().isTrigger = false;
		}
		rec.top = ceilingPiece;
		blockcount += 1;
	}
	// Use this for initialization
	void Start () {
		// Keyboard play drops the on-screen buttons that call click and bclick.
		if(AssignControl.keyboard) {
			Destroy(GameObject.Find("Canvas"));
		}
		aspectset.ReStart();
		back = false;
		state = 0;
		player.AddComponent<plc>();
		blockcount = 0;
		// icesize must be known before the player and any block are positioned.
		var sample = Instantiate(ice);
		icesize = sample.GetComponent<MeshRenderer>().bounds.size;
		Debug.Log("*********************************"+sample.GetComponent<MeshRenderer>().bounds.size);
		Destroy(sample);
		var pp = player.transform.position;
		pp.x = icesize.x * blockcount +icesize.x /2;
		player.transform.position = pp;
		// Clearing afterrec makes the first block start the linked chain.
		afterrec = null;
		// Fixed opening of 18 blocks; the first is forced open and the player starts centred on
		// it.
		addOne(0,true);
		addOne(0);
		addOne(0);
		addOne(1);
		addOne(0);
		addOne(2);
		addOne(1);
		addOne(0);
		addOne(1);
		addOne(1);
		addOne(1);
		addOne(2);
		addOne(2);
		addOne(0);
		addOne(2);
		addOne(1);
		addOne(2);
		addOne(2);
	}
	public newrun5.blockrec afterrec;
	public newrun5.blockrec currectrec;
	public newrun5.blockrec backuprec;
	public int state;// 0: up, 1: down, 2: stop, 3: down, 4: delay
	public bool back;
	public bool go;
	public bool goback;

	// Update is called once per frame
	void Update () {
		// Score grows with distance: x of 21 with scoreAmp 0.5 gives 10.
		MinigameInformationUI.score=(player.transform.position.x-1)*scoreAmp;
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		if(Input.GetKeyDown(KeyCode.RightArrow)) {
			go = true;
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)) {
			goback=true;
		}
		if(Input.GetKeyUp(KeyCode.RightArrow)) {
			go = false;
		}
		if(Input.GetKeyUp(KeyCode.LeftArrow)) {
			goback=false;
		}
		if (go) {
			// Only when grounded; clearing currectrec makes the force apply once until plc reports
			// the next landing.
			if(currectrec != null ) {
				back = false;
				var rb = player.GetComponent<Rigidbody2D>();
				// Full jump when the next ceiling is open or still high (before the crush and
				// above y 3); otherwise only the vertical part, a hop in place.
				if ( currectrec.next.killer == false ||(state < 3 && top.transform.position.y > 3f )) {
					rb.AddForce(jumpPower[currectrec.current*3 + currectrec.after]+ jumpPower[9]);// 점프력
				} else {
					var upForce = jumpPower[currectrec.current*3 + currectrec.after] + jumpPower[9];
					upForce.x = 0;
					rb.AddForce( upForce);// 점프력
				}
				jumpx = player.transform.position.x;
				// Back-link so the player can later jump back from the next block.
				currectrec.next.prev = currectrec;
				currectrec.next.before = currectrec.current;
				currectrec = null;
				backuprec = currectrec;
				DuckSpriteAnimationControl.setPlay(player, DuckSpriteAnimationControl.ActingList.run, 0);
			}
		}
		if (goback ) {
			// Needs prev, which only a forward jump onto this block sets.
			if(currectrec != null && currectrec.prev!=null) {
				Debug.Log("back");
				back = true;
				var rb = player.GetComponent<Rigidbody2D>();
				// Reuses the current-to-before entry with x negated to move left.
				var backForce = jumpPower[currectrec.current*3 + currectrec.before];
				backForce.x = -jumpPower[currectrec.current*3 + currectrec.before].x;
				if ( currectrec.prev.killer == false ||  (state < 3 && top.transform.position.y > 3f )) {
					rb.AddForce( backForce + jumpPower[9]);// 점프력
						currectrec = null;
						backuprec = currectrec;
					jumpx = player.transform.position.x;
				} else {
					var upForce = backForce + jumpPower[9];
					upForce.x = 0;
					rb.AddForce( upForce);// 점프력
						currectrec = null;
				}
					currectrec = null;
					backuprec = currectrec;
				DuckSpriteAnimationControl.setPlay(player, DuckSpriteAnimationControl.ActingList.run, 0);
			}
		}
		sec -= Time.deltaTime;
		// Once per second, with clamps: upspeed 5 at step 0.1 reaches 10 after 50 steps, staytime
		// 3 reaches 1 after 20.
		if ( sec < 0) {
			sec = 1;
			upspeed += upspeed_inc;
			downspeed += downspeed_inc;
			staytime -= staytime_dec;
			if (upspeed > upspeed_max) {
				upspeed = upspeed_max;
			}
			if (downspeed > downspeed_max) {
				downspeed = downspeed_max;
			}
			if (staytime < staytime_min) {
				staytime = staytime_min;
			}
		}
		float deltaheight = 0;
		if (state == 0) { deltaheight = upspeed;
			// Reshuffles while the ceiling is out of reach: each piece is first opened, then, when
			// a roll exceeds spacerate (89% at spacerate 10), lowered again with a new collider
			// and killer set.
			if (top.transform.position.y > 9f) {
				var ceiling = GameObject.Find("top").transform.gameObject;
				for (int i = 0, j = ceiling.transform.childCount; i < j; i += 1) {
					var objt = ceiling.transform.GetChild(i).gameObject;
					var pair = objt.GetComponent<blockpair>();
					if (! pair.free) {
						pair.free = true;
						pair.br.killer = false;
						var p = objt.transform.localPosition;
						p.y += 2f;
						objt.transform.localPosition = p;
						Destroy(objt.GetComponent<BoxCollider2D>());
					}
					if (UnityEngine.Random.Range(0, 100) > spacerate) { // down
						pair.free = false;
						pair.br.killer = true;
						var p = objt.transform.localPosition;
						p.y -= 2f;
						objt.transform.localPosition = p;
						objt.AddComponent<BoxCollider2D>().isTrigger = false;
					}
				}
				// The state checks are separate ifs, so state 1 runs in this same frame and
				// replaces this 0 with -upspeed.
				deltaheight = 0;
				state = 1;
			}
		}
		if (state == 1) { deltaheight = -upspeed;
			if (top.transform.position.y < 6f) {
				staycount = staytime;
				state = 2;
			}
		}
		if (state == 2) {
			staycount -= Time.deltaTime;
			var rot = Camera.main.transform.rotation;
			var v = rot.eulerAngles;
			// Shake grows from 0 to ±shake over the pause: with staytime 3, after 1.5 seconds the
			// roll is within ±0.75 degrees.
			v.z = (staytime-staycount)/staytime*( UnityEngine.Random.Range(-shake, shake));
			if ( staycount < 0) {
				state = 3;
			}
			rot.eulerAngles = v;
			Camera.main.transform.rotation = rot;
		}
		if (state == 3) { deltaheight = -downspeed;
			var rot = Camera.main.transform.rotation;
			var vv = rot.eulerAngles;
			// Bottom of the crush: snap to 0.5, clear the roll and hold for half a second.
			if ( top.transform.position.y < .5f) {
				var d2 = top.transform.position;
				d2.y = .5f;
				top.transform.position = d2;
				vv.z = 0;
				state = 4;
				staycount = .5f;
			}
			rot.eulerAngles = vv;
			Camera.main.transform.rotation = rot;
		}
		if (state == 4) {
			staycount -= Time.deltaTime;
			var rot = Camera.main.transform.rotation;
			var v = rot.eulerAngles;
			// Holds the ceiling at 0 while the shake amplitude, staycount*10 degrees, fades to 0
			// before the next rise.
			var d2 = top.transform.position;
			d2.y = 0;
			top.transform.position = d2;
			if ( staycount < 0) {
				staycount = 0;
				state = 0;
			}
			v.z = (staycount) * (UnityEngine.Random.Range(-10f, 10f));
			rot.eulerAngles = v;
			Camera.main.transform.rotation = rot;
		}
		{
			// Moving top carries every ceiling piece parented to it.
			var d = top.transform.position;
			d.y += deltaheight * Time.deltaTime;
			top.transform.position = d;
		}
		// Faces right by default and left while back is set.
		var sc = player.transform.localScale;
		sc.x = .5f;
		player.transform.localScale = sc;
		if (back ) {
			sc = player.transform.localScale;
			sc.x = -.5f;
			player.transform.localScale = sc;
			// Stops the player exactly one block width behind the takeoff point and ends the
			// backward move.
			if ( player.transform.position.x < jumpx - icesize.x) {
				var d3 = player.transform.position;
				d3.x = jumpx - icesize.x;
				player.transform.position = d3;
				var v2 = player.GetComponent<Rigidbody2D>().velocity;
				v2.x = 0;
				player.GetComponent<Rigidbody2D>().velocity = v2;
				back = false;
			}
		} else {
			// Zeroing horizontal speed keeps a forward jump from carrying past one block.
			if(player.transform.position.x > jumpx + icesize.x) {
				var d3 = player.transform.position;
				d3.x = jumpx + icesize.x;
				player.transform.position = d3;
				var v2 = player.GetComponent<Rigidbody2D>().velocity;
				v2.x = 0;
				player.GetComponent<Rigidbody2D>().velocity = v2;
			}
		}
	}
}
