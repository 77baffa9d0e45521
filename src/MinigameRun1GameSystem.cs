/*
 * Moves this object's body right at speed with the camera following it, and while speed is above
 * zero it spawns up to 10 obstacles with optional coins, raises the speed on a timer and adds
 * score each second. The static speed, obstacleCount and gravityNumber are shared with the runner
 * and the obstacles, and Start resets them because statics persist across scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigameRun1GameSystem : MonoBehaviour {
	public static bool pausegame = false;
	public static float speed=0f;
	private float lastSpeed;
	public static int obstacleCount;
	public static int gravityNumber;
	private int countObstacleTotle = 0;
	private int[] setTimeDelay = new int[2];
	private float positionXBuild;
	private GameObject lastObstacle;
	private float delayTime;
	private float score;
	private float delayScore;
	private GameObject coin;
	private bool allowGameover = false;

	public float set_delay_speedup;
	public float set_increase_speed;
	public int set_delay_obstacle_min;
	public int set_delay_obstacle_max;
	public int set_score;
	public int set_coin_dorp_rate;
	public int set_gravity;
	public GameObject coinf1;
	public GameObject coinf2;
	public GameObject obstacle1;
	public GameObject obstacle2;


	/// <summary>
	/// Toggles pause through speed: zero means paused, so it restores the saved speed and returns
	/// true; otherwise it saves the speed, zeroes it and returns false.
	/// </summary>
	public bool PauseGame()
	{
		bool returnValue = false;
		Debug.Log(speed+","+lastSpeed);
		if (speed == 0){
			speed = lastSpeed;
			returnValue = true;
		}else{
			lastSpeed = speed;
			speed = 0;
		}
		return returnValue;
	}

	public void gameover()
	{
		if (!allowGameover){
			allowGameover = true;
			AccessData.addExp(AccessData.typeEXP.expRun, score);
			CoinSystem.deposit();
			AutoFade.LoadLevel ("minigame_endscene", 2, 2, Color.white);
		}
	}


	void Start () {
		setTimeDelay[0] = set_delay_obstacle_min;
		setTimeDelay[1] = set_delay_obstacle_max;
		// MinigameRun1Control reads this value in its Start, so it must be set before then.
		gravityNumber = set_gravity;
		pausegame = false;
		speed = 3.5f;
		lastSpeed = speed;
		countObstacleTotle = 0;
		obstacleCount = 0;
		positionXBuild = 10;
		delayTime = 0;
		score = 0;
		delayScore = 1;
		allowGameover = false;
	}

	
	void Update () {
		Vector2 temp = gameObject.GetComponent<Rigidbody2D>().velocity;
		temp.x = speed;
		gameObject.GetComponent<Rigidbody2D>().velocity = temp;
		Camera.main.transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y, -10);

		if (speed > 0){
			delayTime -= Time.deltaTime;
			//-----spawn-----//
			if (obstacleCount < 10){
				bool coinDrop = false;
				if (Random.Range(1, 100) <= set_coin_dorp_rate){
					coinDrop = true;
				}
				//---position---//
				if (lastObstacle != null){
					Vector3 posLast = lastObstacle.transform.position;
					// Random.Range on ints excludes the max, so min 5 and max 8 place the next
					// obstacle 5, 6 or 7 units after the last one.
					positionXBuild = posLast.x + Random.Range(setTimeDelay[0], setTimeDelay[1]);
				}
				//---/position---//
				if (Random.Range(1, 10) > 5){
					lastObstacle = Instantiate(obstacle1);
					if (coinDrop){
						coin = Instantiate(coinf1);
					}
				}else{
					lastObstacle = Instantiate(obstacle2);
					if (coinDrop){
						coin = Instantiate(coinf2);
					}
				}
				if (positionXBuild != 0){
					Vector3 pos = lastObstacle.transform.position;
					pos.x = positionXBuild;
					lastObstacle.transform.position = pos;
				}
				//----coin----//
				if (coinDrop){
					Vector3 pos = coin.transform.position;
					// The coin lands 1.7 to set_delay_obstacle_min units before or after the
					// obstacle.
					if (Random.Range(1, 10) < 5){
						pos.x = positionXBuild + Random.Range(1.7f, set_delay_obstacle_min);
					}else{
						pos.x = positionXBuild - Random.Range(1.7f, set_delay_obstacle_min);
					}
					coin.transform.position = pos;
				}
				//----coin----//
				countObstacleTotle++;
				obstacleCount++;
			}
			//-----/spawn-----//
			//------speedup------//
			if (delayTime <= 0){
				delayTime = set_delay_speedup;
				speed += set_increase_speed;
			}
			//------/speedup------//
			//----score----//
			delayScore -= Time.deltaTime;
			if (delayScore < 0){
				delayScore += 1;
				score += set_score;
			}
			//----/score----//
			
			//---gameui---//
			MinigameInformationUI.coin = CoinSystem.coinInPocket;
			MinigameInformationUI.score = score;
			//---/gameui---//
		}
	}
}
