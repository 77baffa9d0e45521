/*
 * Runs a swimming minigame from the camera object. A pointer sets a target point, and Update eases
 * the player and the DuckMaster sprite toward it. Once per second, Update adds score, may drop a
 * coin and steps difficulty. At intervals it spawns a warning marker; when the marker fades out,
 * it takes a shark from a pool of 20 and launches it at the player. Sharks that stray 20 units
 * away return to the pool, and touching the player ends the run.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using SimpleSQL;
using UnityEngine.EventSystems;
public class swim5cam : MonoBehaviour {
	float timecount;
	float y;
	float x;
	ArrayList pool;
	public GameObject mwarn;

	public float score;
	public bool dead = false;
	/// <summary>
	/// Converts the pointer's screen position to world space and stores it as the target that
	/// Update steers toward.
	/// </summary>
	public void updateposition(BaseEventData e)
	{
		PointerEventData eventData = e as PointerEventData;
		Vector2 worldPos = Camera.main.ScreenToWorldPoint(eventData.position);
		y = worldPos.y;
		x = worldPos.x;
	}

	/// <summary>
	/// Grows from scale 0 by one unit per second. Past 0.5 it also loses one unit of alpha per
	/// second. At zero alpha it destroys itself and launches a shark from its own position, about
	/// 1.5 seconds after appearing.
	/// </summary>
	public class swim5warn : MonoBehaviour
	{
		float size;

        void Update()
        {
            size += Time.deltaTime;
			this.transform.localScale = new Vector3(size,size,size);
			if (size > 0.5) {
				SpriteRenderer sp = GetComponent<SpriteRenderer>();
				Color c = sp.color;
				c.a -= Time.deltaTime ;
				if (c.a < 0) {
					c.a = 0;
					Destroy(this.gameObject);
					GameObject shark = Camera.main.GetComponent<swim5cam>().getShark(this.transform.position.x,this.transform.position.y);
				}
				sp.color = c;
			}
        }
	}
	/// <summary>
	/// Countdown to the next warning; the first one comes after 1 second, later ones after
	/// sharkStartDelay.
	/// </summary>
	float sharkdelay = 1;
	public float sharkStartDelay = 2;
    public float sharkDelaymin = 0.5f;
    public float sharkSpeedmax = 20;
    /// <summary>
    /// Applied once per second with clamping: the interval falls from 2 to 0.5 after 15 seconds,
    /// and speed rises from 2 to 20 after 180 seconds.
    /// </summary>
    public float sharkDelayPerSec = -0.1f;
    public float sharkStartSpeed = 2;
    public float sharkSpeedPerSec = 0.1f;
	/// <summary>
	/// Percent chance per second of a coin; at 100, Range(0,100) is always below it, so a coin
	/// appears every second.
	/// </summary>
	public float coinratepersec = 100;
	public float seccounter = 1;
	public float scorePerSec = 1;

	/// <summary>
	/// Clones the scene object "mwarn" at a random x inside the horizontal extent and 1 unit inside
	/// the top or bottom edge, each with even odds. It starts at scale 0 for swim5warn to grow.
	/// </summary>
	GameObject getWarn()
	{
		mwarn = GameObject.Find("mwarn");
		GameObject warn = Instantiate(mwarn);
		Vector2 warnPos = warn.transform.position;
		warnPos.x = UnityEngine.Random.Range(-aspectset.horzExtent, aspectset.horzExtent);
		if (UnityEngine.Random.Range(0, 100) < 50)
		{
			warnPos.y = aspectset.vertExtent- 1;
		}
		else
		{
			warnPos.y = -aspectset.vertExtent+ 1;
		}
		warn.transform.position = warnPos;
		warn.transform.localScale = Vector3.zero;
		warn.AddComponent<swim5warn>();
		return warn;
	}
	GameObject getShark(float x, float y)
	{
		// With all 20 sharks out this warning brings none; nothing refills the pool until a shark
		// drifts 20 units from the player.
		if (pool.Count == 0) return null;
		GameObject shark = pool[0] as GameObject;
		pool.RemoveAt(0);
		swim5shark tempshark = shark.GetComponent<swim5shark>();
		tempshark.inpool = false;

		Rigidbody2D rb = shark.GetComponent<Rigidbody2D>();
		Vector2 sharkPos = shark.transform.position;
		sharkPos.x = x;
		sharkPos.y = y;
		GameObject player = GameObject.Find("player");
		Vector2 target = new Vector2(player.transform.position.x,player.transform.position.y);
		target -= sharkPos;
		rb.velocity = target / target.magnitude * sharkStartSpeed;

		// Starts the shark one second of travel behind the warning point, so it passes that point
		// after 1 second.
		sharkPos.x = x - rb.velocity.x;
		sharkPos.y = y - rb.velocity.y;
		shark.transform.position = sharkPos;
		Vector3 scale = shark.transform.localScale;
		// Flips the sprite vertically when heading right, otherwise the 180 degree offset below
		// would draw it upside down; a reused shark heading left is set upright again.
		scale.y = rb.velocity.x > 0 ? -Mathf.Abs(scale.y) : Mathf.Abs(scale.y);
		shark.transform.localScale = scale ;
		Quaternion qua = shark.transform.rotation;
		Vector3 eu = qua.eulerAngles;
		// Heading angle in degrees minus 180, e.g. heading straight right gives -180.
		eu.z = Mathf.Atan2(rb.velocity.y, rb.velocity.x)*180/3.1415926f - 180;
		qua.eulerAngles = eu;
		shark.transform.rotation = qua;
		return shark;
	}
	// Use this for initialization
	void Start () {
		dead = false;
		score = 0;
		y = 0;
		timecount = 0;
		// Twenty clones of "shark", spaced 0.5 units apart in x and marked as pooled until
		// getShark hands them out from the front.
		pool = new ArrayList();
		GameObject shark = GameObject.Find("shark");
		
		for (int a =0;  a < 20; a++ )
		{
			GameObject copy = Instantiate(shark);
			Vector3 pos = copy.transform.position;
			pos.x = 0.5f *a;
			copy.transform.position = pos;
			swim5shark s = copy.AddComponent<swim5shark>();
			s.inpool = true;
			pool.Add(copy);
		}
	}
	public class swim5shark : MonoBehaviour
	{
		public bool inpool;
        void Start()
        {
            inpool = true;
        }
        void Update()
        {
            GameObject player = GameObject.Find("player");
            if (inpool)
            {

            }
            else
            {
                // A returned shark goes to the back of the list, so the longest-idle shark is
                // reused first.
                if ((player.transform.position - this.transform.position).magnitude > 20 && !inpool)
                {
                    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    inpool = true;
                    Camera.main.GetComponent<swim5cam>().pool.Add(this.gameObject);
                }
            }
        }
        /// <summary>
        /// Touching the player ends the run once (dead latches it): hides the duck, grants exp from
        /// the shown score, banks the coins picked up and fades to the end scene over 2 seconds.
        /// </summary>
        void OnTriggerEnter2D(Collider2D other)
        {
            GameObject player = GameObject.Find("player");
            if (other.gameObject == player && !Camera.main.GetComponent<swim5cam>().dead)
            {
				player.transform.localScale = Vector3.zero;
				GameObject.Find("DuckMaster").transform.localScale = Vector3.zero;
				AccessData.addExp(AccessData.typeEXP.expSwim,MinigameInformationUI.score);
				CoinSystem.deposit();
				AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.black);
				Camera.main.GetComponent<swim5cam>().dead = true;
            }
        }
	}
	// Update is called once per frame
	void Update () {

		// The counter resets to 1 rather than carrying the overshoot, so each tick takes slightly
		// more than a second.
		seccounter -= Time.deltaTime;
		if (seccounter < 0) { 
		score+=	scorePerSec;
		seccounter = 1;
			if (UnityEngine.Random.Range(0, 100) < coinratepersec)
			{
				GameObject coin = CoinSystem.createCoin(GameObject.Find("player"),GameObject.Find("mcoin"),1,false,false);
				Int_2_Bounce tempBounce = coin.AddComponent<Int_2_Bounce>();
				tempBounce.time = 60;
				tempBounce.scaleMultiplier = 0.25f;
				tempBounce.initialDelay = 2;
				// Places the coin within the middle half of the view in each axis.
				coin.transform.position = new Vector3(UnityEngine.Random.Range(-aspectset.horzExtent / 2, aspectset.horzExtent / 2)
				, UnityEngine.Random.Range(-aspectset.vertExtent / 2, aspectset.vertExtent / 2), 0);
			}
		}

		sharkdelay -= Time.deltaTime;
			timecount += Time.deltaTime;
			if (sharkdelay < 0)
			{
				sharkdelay = sharkStartDelay;
				getWarn();
			}

			if (timecount > 1)
			{
				timecount = 0;
				sharkStartDelay += sharkDelayPerSec;
				sharkStartSpeed += sharkSpeedPerSec;
				if (sharkDelaymin > sharkStartDelay)
				{
					sharkStartDelay = sharkDelaymin;
				}
				if (sharkStartSpeed > sharkSpeedmax)
				{
					sharkStartSpeed = sharkSpeedmax;
				}
			}
		

		GameObject player = GameObject.Find("player");
		GameObject DuckMaster = GameObject.Find("DuckMaster");
		if (!dead) { 
			Vector3 playerPos = player.transform.position;

            // Closes 1/16 of the remaining gap each frame; a target 16 units away moves the player
            // 1 unit this frame.
            playerPos.y += (y - playerPos.y) / 16;
            playerPos.x += (x - playerPos.x) / 16;

            // Within 0.2 units horizontally the duck plays its still loop.
            if (Mathf.Abs(playerPos.x-x)<0.2)
            {
				DuckSpriteAnimationControl.setPlay(DuckMaster, 
					DuckSpriteAnimationControl.ActingList.diveLoop_still, 0);
			}
			else
			{
				DuckSpriteAnimationControl.setPlay(DuckMaster, DuckSpriteAnimationControl.ActingList.diveLoop, 0);
			}

			
            player.transform.position = playerPos;
			float atan2 = Mathf.Atan2(y - playerPos.y, x - playerPos.x);
			Quaternion qua = player.transform.rotation;
			Vector3 eu = qua.eulerAngles;
			eu.z %= 360;
			eu.z = atan2*180/3.1415926f;
			Vector3 DMscale =DuckMaster.transform.localScale;
			// Flips the duck vertically when the target is to its left, so rotating it toward the
			// target does not draw it upside down.
			DMscale.y = (x - playerPos.x < 0) ? -0.5f : 0.5f;
			DuckMaster.transform.localScale = DMscale;
			qua.eulerAngles = eu;
			player.transform.rotation = qua;
			GameObject.Find("DuckMaster").transform.position = player.transform.position;
			GameObject.Find("DuckMaster").transform.rotation = player.transform.rotation;
		}
		
		// Published every frame, even after death; the collision handler reads this score, which
		// is the value from the previous frame.
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;

	}
}
