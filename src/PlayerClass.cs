using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One racer of a tournament race (the "tool/player" prefab: tag Player, a Rigidbody2D and a
/// collider). The course triggers set its flags and this Update acts on them by setting the body's
/// velocity: it waits for the start countdown, runs right at its duck's run speed (swim speed in
/// water), climbs a wall at its climb speed, waits jumpdelay and then leaps, waits warpdelay and
/// then moves to warpto, and stops for good once stand is set at the finish.
/// </summary>
public class PlayerClass : MonoBehaviour {

	public GameObject picture;
	public string playername;
	public int mapindex;
	public int duckindex;

	public bool stand = false;
	public bool swim = false;
	public bool wall = false;
	/// <summary>
	/// The picture's spin in degrees: 360 when it lets go of a wall, turning back to 0 at
	/// rollspeed; -1 while it clings. It can cling only below 10.
	/// </summary>
	public float roll = 0;
	public float rollspeed = 360;

	public bool jump = false;
	public float jumpdelay;
	public float jumppower;
	public float jumpspeed;
	public float jumpspeedduration;

	public bool warp = false;
	public float warpdelay;
	public GameObject warpto;
	public GameObject warpaura;

	/// <summary>
	/// Speed factor of the player's own racer while its boost lasts.
	/// </summary>
	public float boostspeed = 2;

	/// <summary>
	/// The run, swim and climb speeds this racer races at.
	/// </summary>
	public tournamentducksetting.duckparam duck;

	static List<PlayerClass> racers = new List<PlayerClass> ();

	/// <summary>
	/// Racers take the ducks of the current race's map in the order they were spawned; spawned
	/// racers beyond its ducks leave the race. The racer the race camera follows is the
	/// player's own ("YOU"): it races at the speeds the save's training gives. In a friend race
	/// the first other racer is the friend's picked duck, at the speeds of that duck's exp.
	/// </summary>
	void Start () {
		racers.RemoveAll (r => r == null);
		duckindex = racers.Count;
		racers.Add (this);
		mapindex = tournamentlist.currentindex - 1;
		if (duckindex >= tournamentducksetting.currentmapdata[mapindex].duck.Length) {
			picture.SetActive (false);
			gameObject.SetActive (false);
			return;
		}
		GameObject look = Camera.main.GetComponent<CameraClass> ().m_look;
		playername = look == gameObject ? "YOU" : "DUCK " + (duckindex + 1);
		duck = tournamentducksetting.currentmapdata[mapindex].duck[duckindex];
		if (playername == "YOU") {
			duck = speeds (AccessData.getAttVal (AccessData.typeEXP.expRun), AccessData.getAttVal (AccessData.typeEXP.expSwim),
				AccessData.getAttVal (AccessData.typeEXP.expClimb));
		} else if (tournamentducksetting.sfriendduck && racers.Find (r => r.gameObject != look) == this) {
			// matchData holds the friend's duck's exp in status order: run, jump, swim, fly, climb, ...
			float[] exp = onlineselectfriendCtrl.matchData;
			duck = speeds (AccessData.getAttVal (AccessData.ExptoLevel (exp[0]), AccessData.typeEXP.expRun),
				AccessData.getAttVal (AccessData.ExptoLevel (exp[2]), AccessData.typeEXP.expSwim),
				AccessData.getAttVal (AccessData.ExptoLevel (exp[4]), AccessData.typeEXP.expClimb));
			Destroy (picture);
			picture = DuckSaveDataToJson.newDuckByJson (onlineselectfriendCtrl.matchDuck, onlineselectfriendCtrl.matchID, onlineselectfriendCtrl.matchFacebook);
		}
	}

	static tournamentducksetting.duckparam speeds (float run, float swim, float climb) {
		tournamentducksetting.duckparam d = new tournamentducksetting.duckparam ();
		d.run = run;
		d.swim = swim;
		d.climb = climb;
		return d;
	}

	void Update () {
		Rigidbody2D rb = GetComponent<Rigidbody2D> ();
		Vector2 v = rb.velocity;
		DuckSpriteAnimationControl.ActingList act = DuckSpriteAnimationControl.ActingList.run;

		if (stand || RunChecker.delaystart > 0) {
			v.x = 0;
			act = DuckSpriteAnimationControl.ActingList.stand;
		} else if (warp) {
			v = Vector2.zero;
			act = DuckSpriteAnimationControl.ActingList.stand;
			warpdelay -= Time.deltaTime;
			if (warpdelay <= 0) {
				warp = false;
				Vector3 p = warpto.transform.position;
				transform.position = new Vector3 (p.x, p.y, transform.position.z);
			}
		} else if (wall) {
			v = new Vector2 (0, duck.climb);
			act = DuckSpriteAnimationControl.ActingList.climbRope_up;
		} else if (jump) {
			v.x = 0;
			act = DuckSpriteAnimationControl.ActingList.stand;
			jumpdelay -= Time.deltaTime;
			if (jumpdelay <= 0) {
				jump = false;
				v.y = jumppower;
			}
		} else if (jumpspeedduration > 0) {
			// After the leap it flies on at jumpspeed for jumpspeedduration seconds.
			jumpspeedduration -= Time.deltaTime;
			v.x = jumpspeed;
			act = DuckSpriteAnimationControl.ActingList.jumpWing;
		} else if (swim) {
			v.x = duck.swim;
			act = DuckSpriteAnimationControl.ActingList.diveLoop;
		} else {
			v.x = duck.run;
		}

		// raceui.pndown sets racespeedup to 1000: the player's racer then runs faster for that
		// many milliseconds. It ends at 0, not 1, so the boost cannot be taken again this race.
		if (playername == "YOU" && raceui.racespeedup > 1 && v.x > 0) {
			v.x *= boostspeed;
			raceui.racespeedup -= Time.deltaTime * 1000;
			if (raceui.racespeedup <= 1) {
				raceui.racespeedup = 0;
			}
		}

		rb.velocity = v;

		if (roll > 0) {
			roll = Mathf.Max (0, roll - rollspeed * Time.deltaTime);
		}
		picture.transform.position = transform.position;
		picture.transform.rotation = Quaternion.Euler (0, 0, Mathf.Max (roll, 0));
		DuckSpriteAnimationControl.setPlay (picture, act);
	}
}
