/*
 * Spawns comets and coins that cross the screen sideways, adds pole sections on request, and
 * raises difficulty once per second. Start hides the on-screen controls in keyboard mode, measures
 * the camera, and moves the four corner markers just past the screen's left and right edges.
 * Update then uses those corners as spawn points and destinations. Each spawned object gets its
 * speed and destination x through its Climbing_1_Obstacle. Climbing_1_Pole calls managePole when
 * the camera passes a pole, which stacks a new section above lastPole.
 */
using UnityEngine;

public class Climbing_1_GameSystem : MonoBehaviour {

	/// <summary>
	/// Seconds between comets; the ramp changes this inspector field itself, lowering it each
	/// second until it reaches minDelayBuildComet.
	/// </summary>
	public float delayBuildComet;
	public float reduceDelayBuildComet;
	public float minDelayBuildComet;
	public float startSpeedComet;
	/// <summary>
	/// Added to increaseSpeedTotal each second, and maxSpeedComet caps that added total, not the
	/// final speed: start 2 and max 3 give comets up to 5.
	/// </summary>
	public float increaseSpeedComet;
	public float maxSpeedComet;

	/// <summary>
	/// Percent chance per coin roll; Random.Range(1, 100) on ints gives 1 to 99, so a rate of 30
	/// passes on 29 of 99 rolls.
	/// </summary>
	public int coinDorpRate;
	public float coinSpeed;
	public float delayRandomDropCoin;

	public float expPerHeight;
	public int duckSpeed;

	public GameObject canvas;

	private float speed;
	/// <summary>
	/// Starts at 0 and is added to startSpeedComet for each new comet.
	/// </summary>
	private float increaseSpeedTotal;

	// coin handler
	private float timeDropCoin;

	// --------	prefabs	 ---------
	public GameObject polePref;
	public GameObject cometPref;
	public GameObject coinPref;
	public GameObject duck;
	public GameObject LT;			// left top
	public GameObject LB;			// left bottom
	public GameObject RT;			// right top
	public GameObject RB;			// right bottom
	// -------- working object ---------
	private GameObject lastPole;

	private GameObject newPole;
	private GameObject newComet;
	/// <summary>
	/// Starts at 0 so the first comet appears on the first Update.
	/// </summary>
	private float newCometDelay;

	// - coin
	private GameObject coin;

	/// <summary>
	/// One-second timer that drives the difficulty ramp.
	/// </summary>
	private float delayIncreaseComet;

	public void managePole(){
		newPole = GameObject.Instantiate (polePref);
		Vector3 pos = lastPole.transform.position;
		// Each new pole sits 6.42 units above the previous top pole.
		pos.y += 6.42f;
		newPole.transform.position = pos;
		lastPole = newPole;
	}

	// Use this for initialization
	void Start () {

		if (AssignControl.keyboard) {
			canvas.SetActive (false);
		}

		delayIncreaseComet = 1.0f;
		newCometDelay = 0.0f;
		speed = startSpeedComet;

		timeDropCoin = delayRandomDropCoin;

		lastPole = GameObject.Find ("pole2");

		// check camera scope
		GetSizeMinigameCamera.checkCameraScope();

		Vector3 corner;
		corner = RT.transform.position;
		// Half the screen width plus 2.3 puts spawns off-screen: a width of 10 gives x = 7.3.
		corner.x = GetSizeMinigameCamera.width / 2 + 2.3f;
		RT.transform.position = corner;

		corner = RB.transform.position;
		corner.x = GetSizeMinigameCamera.width / 2 + 2.3f;
		RB.transform.position = corner;

		corner = LT.transform.position;
		corner.x = -(GetSizeMinigameCamera.width / 2 + 2.3f);
		LT.transform.position = corner;

		corner = LB.transform.position;
		corner.x = -(GetSizeMinigameCamera.width / 2 + 2.3f);
		LB.transform.position = corner;
	}
	
	// Update is called once per frame
	void Update () {

		// ------ delay drop coin -------
		timeDropCoin -= Time.deltaTime;
		if (timeDropCoin <= 0.0f) {
			// The timer is reset to the full delay instead of being added to, so any overshoot
			// past zero is dropped.
			timeDropCoin = delayRandomDropCoin;
			if (Random.Range (1, 100) < coinDorpRate) {
				// ------- drop here ----------
				coin = GameObject.Instantiate (coinPref);

				// set coin pos
				Vector3 corner;
				Vector3 pos = coin.transform.position;

				Vector3 cornerLT = LT.transform.position;
				Vector3 cornerLB = LB.transform.position;
				Vector3 cornerRT = RT.transform.position;
				Vector3 cornerRB = RB.transform.position;

				// Random.Range(1, 10) gives 1 to 9, and values 6 to 9 pick the left side, so left
				// wins on 4 of 9 rolls.
				if (Random.Range (1, 10) > 5) {				// left
					corner = cornerLT;

					pos.x = corner.x;
					// The height is random between that side's bottom and top corners.
					pos.y = Random.Range (cornerLB.y, cornerLT.y);
					coin.transform.position = pos;

					coin.GetComponent<Climbing_1_Obstacle> ().des = cornerRT.x;

				} else {										// right
					corner = cornerRT;
					pos.x = corner.x;
					pos.y = Random.Range (cornerRB.y, cornerRT.y);
					coin.transform.position = pos;

					Vector3 scale = coin.transform.localScale;
					// Flipping the x scale mirrors the sprite, and Climbing_1_Obstacle reads the
					// sign of the scale as its direction.
					coin.transform.localScale = new Vector3 (-scale.x, scale.y, scale.z);
					coin.GetComponent<Climbing_1_Obstacle> ().des = cornerLT.x;
				}

				coin.GetComponent<Climbing_1_Obstacle> ().speed = coinSpeed;
			}
		}

		// ------ delay build -------
		newCometDelay -= Time.deltaTime;
		if (newCometDelay <= 0.0f) {
			newCometDelay = delayBuildComet;
			// build comet here
			newComet = GameObject.Instantiate (cometPref);

			// set comet pos
			Vector3 corner;
			Vector3 pos = newComet.transform.position;

			Vector3 cornerLT = LT.transform.position;
			Vector3 cornerLB = LB.transform.position;
			Vector3 cornerRT = RT.transform.position;
			Vector3 cornerRB = RB.transform.position;

			if (Random.Range (1, 10) > 5) {				// left
				corner = cornerLT;

				pos.x = corner.x;
				pos.y = Random.Range (cornerLB.y, cornerLT.y);
				newComet.transform.position = pos;

				newComet.GetComponent<Climbing_1_Obstacle> ().des = cornerRT.x;

			} else {										// right
				corner = cornerRT;
				pos.x = corner.x;
				pos.y = Random.Range (cornerRB.y, cornerRT.y);
				newComet.transform.position = pos;

				// Comets get an absolute (-1, 1, 1) scale, while coins negate whatever scale the
				// prefab had.
				newComet.transform.localScale = new Vector3 (-1, 1, 1);
				newComet.GetComponent<Climbing_1_Obstacle> ().des = cornerLT.x;
			}

			newComet.GetComponent<Climbing_1_Obstacle> ().speed = speed + increaseSpeedTotal;
		}

		// ------- increase comet speed -------
		delayIncreaseComet -= Time.deltaTime;
		if (delayIncreaseComet < 0.0f) {
			// Adding 1 back keeps the leftover time, so ticks stay on a steady one-second rhythm.
			delayIncreaseComet += 1.0f;
			increaseSpeedTotal += increaseSpeedComet;
			if (increaseSpeedTotal > maxSpeedComet) {
				increaseSpeedTotal = maxSpeedComet;
			}
			delayBuildComet -= reduceDelayBuildComet;
			if (delayBuildComet < minDelayBuildComet) {
				delayBuildComet = minDelayBuildComet;
			}
		}
	}
}
