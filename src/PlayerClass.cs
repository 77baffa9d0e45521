using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One racer of a tournament race (the "tool/player" prefab: tag Player, a Rigidbody2D and a
/// collider). The course triggers set its flags and this Update acts on them by setting the body's
/// velocity: it waits for the start countdown, runs right at its duck's run speed (swim speed in
/// water), climbs a wall at its climb speed, waits jumpdelay and then leaps, waits warpdelay and
/// then moves to warpto, and stops for good once stand is set at the finish. Gravity pulls it
/// back down to the height it started at, which is its ground.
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

	static List<PlayerClass> racers = new List<PlayerClass> ();
	float ground;

	/// <summary>
	/// Racers take the ducks of the current race's map in the order they were spawned; spawned
	/// racers beyond its ducks leave the race. The racer the race camera follows is the
	/// player's own ("YOU").
	/// </summary>
	void Start () {
		racers.RemoveAll (r => r == null);
		duckindex = racers.Count;
		racers.Add (this);
		mapindex = tournamentlist.currentindex - 1;
		ground = transform.position.y;
		if (duckindex >= tournamentducksetting.currentmapdata[mapindex].duck.Length) {
			picture.SetActive (false);
			gameObject.SetActive (false);
			return;
		}
		playername = Camera.main.GetComponent<CameraClass> ().m_look == gameObject ? "YOU" : "DUCK " + (duckindex + 1);
	}

	void Update () {
		tournamentducksetting.duckparam duck = tournamentducksetting.currentmapdata[mapindex].duck[duckindex];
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
				// It lands standing at the target, whose height becomes its ground.
				Vector3 p = warpto.transform.position;
				ground = p.y;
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

		// Landing: the body falls no lower than its ground.
		if (!wall && v.y <= 0 && transform.position.y <= ground) {
			transform.position = new Vector3 (transform.position.x, ground, transform.position.z);
			v.y = 0;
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
