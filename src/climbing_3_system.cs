/*
 * Runs a vine-climbing minigame in which the duck follows the spline path of one vine at a time.
 * When a vine's end trigger calls gotoNextPath, the duck moves to the next numbered vine, and a
 * random vine prefab is stacked above the highest one. Update keeps the camera on the duck and
 * raises the static spawn chances that spikes and coins read in their Start. It also speeds up the
 * duck and adds score each second. gameover stops movement, banks coins and exp, and loads the end
 * scene.
 */
using UnityEngine;

public class climbing_3_system : MonoBehaviour {

	// - start
	public float chanceSpawnSpikeStart;
	// - increase spike
	public float maxChanceSpawnSpike;
	public float increaseChanceSpawnSpike;
	public float timeIncreaseChanceSpawnSpike;

	// - start
	public float chanceSpawnCoinStart;
	// - increase coin
	public float maxChanceSpawnCoin;
	public float increaseChanceSpawnCoin;
	public float timeIncreaseChanceSpawnCoin;

	// - start
	public float duckSpeedStart;
	// - increase speed
	public float increaseDuckSpeed;
	public float timeIncreaseDuckSpeed;

	public float expPerSecond;

	// vine prefab
	public GameObject vinef1;
	public GameObject vinef2;
	public GameObject vinef3;
	public GameObject vinef4;
	public GameObject vinef5;
	public GameObject vinef6;
	public GameObject vinef7;
	public GameObject vinef8;
	public GameObject vinef9;
	public GameObject vinef10;

	// duck
	public GameObject duck;

	// fx
	public GameObject fx;

	// working objects
	private SWS.PathManager currentPath;
	private GameObject currentVine;
	/// <summary>
	/// Incremented before lookup, so the first gotoNextPath from Start finds "vine1".
	/// </summary>
	private int currentVineNumber;

	// which vine currently
	private int countVine;				// use for naming vine

	private bool allowGameover;

	private float speed;
	private float score;

	// new vine
	private GameObject vine;
	/// <summary>
	/// Top edge of the highest vine, used to place the next one.
	/// </summary>
	private float vineY;				// bottom vine position for set position to new vine

	// chance
	public static float chanceSpawnSpike;
	private float delayIncreaseChanceSpawSpike;

	// speed
	private float delayIncreaseSpeed;
	public static float chanceSpawCoin;
	private float delayIncreaseChanceSpawCoin;

	//score
	private float delayScore;

	public void onClick(){
		if (allowGameover == true)
			return;

		// flip duck
		Vector3 scale = duck.transform.localScale;
		scale.y *= -1;
		duck.transform.localScale = scale;

		// play fx
		fx.SetActive(true);
		// Playing at normalized time 0 restarts the effect even while it is still playing.
		fx.GetComponent<Animator>().Play("miniGame_climb3_fx_0", 0,0);
	}

	public void gotoNextPath(){
		currentVineNumber++;
		// Relies on a scene object named "vine" plus the number.
		currentVine = GameObject.Find ("vine" + currentVineNumber);
		currentPath = currentVine.GetComponent<climbing_3_vine>().pathManage;
		duck.GetComponent<SWS.splineMove> ().pathContainer = currentPath;
		duck.GetComponent<SWS.splineMove> ().StartMove ();

		// create new vine
		countVine++;
		// Random.Range(1, 11) on ints gives 1 to 10, so each of the ten prefabs is equally likely.
		int chance = Random.Range (1, 11);

		if (chance == 1) {
			vine = GameObject.Instantiate (vinef1);
		} else if (chance == 2) {
			vine = GameObject.Instantiate (vinef2);
		} else if (chance == 3) {
			vine = GameObject.Instantiate (vinef3);
		} else if (chance == 4) {
			vine = GameObject.Instantiate (vinef4);
		} else if (chance == 5) {
			vine = GameObject.Instantiate (vinef5);
		} else if (chance == 6) {
			vine = GameObject.Instantiate (vinef6);
		} else if (chance == 7) {
			vine = GameObject.Instantiate (vinef7);
		} else if (chance == 8) {
			vine = GameObject.Instantiate (vinef8);
		} else if (chance == 9) {
			vine = GameObject.Instantiate (vinef9);
		} else if (chance == 10) {
			vine = GameObject.Instantiate (vinef10);
		}

		vine.name = "vine" + countVine;

		// find vine height
		Bounds bds = vine.GetComponent<BoxCollider2D> ().bounds;
		float height = Mathf.Abs (bds.max.y - bds.min.y);

		Vector3 pos = vine.transform.position;
		// The vine is placed one collider height above the last top: vineY 12 and height 8 give y
		// 20.
		pos.y = vineY + height;
		vine.transform.position = pos;

		// update new vineY
		bds = vine.GetComponent<BoxCollider2D> ().bounds;
		// Bounds are read again after the move so the next vine stacks on this one's real top.
		vineY = bds.max.y;

	}

	public void gameover(){
		// The guard lets only the first spike banking coins and exp.
		if (allowGameover == false) {
			allowGameover = true;
			speed = 0.0f;
			duck.GetComponent <SWS.splineMove> ().Pause (0);
			duck.GetComponent<Rigidbody2D> ().isKinematic = false;

			CoinSystem.deposit ();
			AccessData.addExp (AccessData.typeEXP.expClimb, score);

			AutoFade.LoadLevel ("minigame_endscene", 2.0f, 2.0f, Color.white);
		}
	}

	// Use this for initialization
	void Start () {
		
		// chance spawn spike
		chanceSpawnSpike = chanceSpawnSpikeStart;
		delayIncreaseChanceSpawSpike = timeIncreaseChanceSpawnSpike;

		score = 0.0f;

		allowGameover = false;

		countVine = 2;				// 2 begin vine
		currentVineNumber = 0;		// 0 begin path

		// find begin vine height
		Bounds bds = GameObject.Find ("vine2").GetComponent<BoxCollider2D> ().bounds;
		// Needs a scene object "vine2" with a BoxCollider2D.
		vineY = bds.max.y;
	
		speed = duckSpeedStart;
		delayIncreaseChanceSpawCoin = timeIncreaseChanceSpawnCoin;
		chanceSpawCoin = chanceSpawnCoinStart;

		// set score delay
		delayScore = 1.0f;

		// fx pref init
		fx.SetActive(false);

		// first go
		gotoNextPath ();
	}
	
	// Update is called once per frame
	void Update () {

		// While time is stopped, nothing below runs, including the camera follow, the speed write
		// and the Space key.
		if (Time.deltaTime == 0.0f)
			return;

		// --------  manage camera  -------
		Vector3 camPos = Camera.main.transform.position;
		Vector3 duckPos = duck.transform.position;
		camPos.x = duckPos.x;
		camPos.y = duckPos.y + 2.5f;
		// After game over the camera stays where it is, so the falling duck leaves the view.
		if (allowGameover == false) {
			Camera.main.transform.position = camPos;
		}

		// ------- manage spike chance -------
		delayIncreaseChanceSpawSpike -= Time.deltaTime;
		if (delayIncreaseChanceSpawSpike < 0.0f) {
			// Adding the interval back keeps the rhythm: start 10, step 2 every 5 seconds and max
			// 30 reach 30 after 50 seconds.
			delayIncreaseChanceSpawSpike += timeIncreaseChanceSpawnSpike;
			chanceSpawnSpike += increaseChanceSpawnSpike;
			if (chanceSpawnSpike > maxChanceSpawnSpike) {
				chanceSpawnSpike = maxChanceSpawnSpike;
			}
		}

		// ------- manage coin chance -------
		delayIncreaseChanceSpawCoin -= Time.deltaTime;
		if (delayIncreaseChanceSpawCoin < 0.0f) {
			delayIncreaseChanceSpawCoin += timeIncreaseChanceSpawnCoin;
			chanceSpawCoin += increaseChanceSpawnCoin;
			if (chanceSpawCoin > maxChanceSpawnCoin) {
				chanceSpawCoin = maxChanceSpawnCoin;
			}
		}

		// ------- manage speed -------
		delayIncreaseSpeed -= Time.deltaTime;
		// delayIncreaseSpeed is not set in Start and begins at 0, so the first speed-up comes on
		// the first frame; unlike the chances, speed has no cap.
		if (delayIncreaseSpeed < 0.0f) {
			delayIncreaseSpeed += timeIncreaseDuckSpeed;
			speed += increaseDuckSpeed;
		}
		duck.GetComponent<SWS.splineMove> ().speed = speed;

		// ------ manage score _---------
		delayScore -= Time.deltaTime;
		if (delayScore < 0.0f) {
			// expPerSecond is added once for each full second of play.
			delayScore += 1.0f;
			score += expPerSecond;
		}

		// ------- update miniGame information -------
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;

		// Space acts like the on-screen click, including the game-over guard.
		if (Input.GetKeyDown (KeyCode.Space))
			onClick ();
	}
}
