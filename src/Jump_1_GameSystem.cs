/*
 * Spawns the scrolling course of the jump minigame and keeps the score. Floors, obstacles and
 * coins move themselves using the static speed and decrement the static counters when they leave,
 * which is what lets this Update refill them. Because statics outlive the scene, Start resets
 * them. gameover zeroes the speed, which freezes all scrolling, and then awards exp, deposits
 * coins and loads the end scene, all only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps 5 floors of each layer and 10 obstacles alive, refilling one of each per frame. Speed
/// rises by increaseSpeed every TimeIncreaseSpeed seconds up to maxSpeed, until the game over.
/// </summary>
public class Jump_1_GameSystem : MonoBehaviour {

	public float duckSpeedStart;
	public float increaseSpeed;//เร่งความเร็ว
	public float TimeIncreaseSpeed;
	public float maxSpeed;//ความเร็ว max
	public float forceJump;//แรงเด้ง
	public float obstacleDistanceMin;
	public float obstacleDistanceMax;
	public int chanceSpawnCoinPerSeconde;//อัตราการเสก coin
	public float expPerSconde;
	public GameObject floor1F;//reference floor อย่าลบ!!
	public GameObject floor2F;
	public GameObject obstacle1;
	public GameObject obstacle2;
	public GameObject coinF;
	public static int floor1Count;//จำนวพื้น a ในเกม
	public static int floor2Count;
	public static int obstacleCount;
	/// <summary>
	/// Measured in units per frame and read by every scrolling object.
	/// </summary>
	public static float speed;//ความเร็วในการ run เพิ่ม/ลดได้

	private GameObject floor;//ตัวแปรช่วย
	private GameObject lastFloor1;//เก็บพื้นรอบสุดท้าย
	private GameObject lastFloor2;
	private float floorX1;//จุดอ้างอิงสร้อางใหม่
	private float floorX2;
	private float delayIncreaseSpeed;
	private float delayScore;
	private GameObject obstacle;
	private float obstacleX;//จุดอ้างอิงสร้างใหม่
	private float obstacleY;//ความสูงของ สิ่งกีดขวาง
	private GameObject coin;//เสก coin
	private float score;

	/// <summary>
	/// Read by Jump_1_Duck, which ignores input and bounces after the game ends.
	/// </summary>
	public static bool allowGameover;


	public void gameover()
	{
		if (!allowGameover){
			allowGameover = true;
			speed = 0;
			AccessData.addExp(AccessData.typeEXP.expJump, score);
			CoinSystem.deposit();
			AutoFade.LoadLevel ("minigame_endscene", 2, 2, Color.white);
		}
	}


	void Start () {
		allowGameover = false;
		obstacleCount = 0;
		floor1Count = 0;
		floor2Count = 0;
		// The first tile of each layer goes here; later tiles chain from the previous one.
		floorX1 = -8;
		floorX2 = -8;
		speed = duckSpeedStart;
		delayIncreaseSpeed = TimeIncreaseSpeed;
		obstacleX = 10;
		obstacleY = 0;
	}


	void Update () {
		//-------floor1----------//
		if (floor1Count < 5){
			floor1Count++;
			floor = Instantiate (floor1F);
			Vector3 pos = floor.transform.position;
			if (lastFloor1 != null){//ระยะพื้น
				Vector3 posL = lastFloor1.transform.position;
				BoxCollider2D col = lastFloor1.GetComponent<BoxCollider2D>();
				Bounds bb = col.bounds;
				// The next tile starts one width after the previous tile minus one frame of
				// scroll: a previous tile at 2 with width 4 and speed 0.1 gives 5.9.
				floorX1 = posL.x + bb.size.x - speed;	
			}
			pos.x = floorX1;
			floor.transform.position = pos;
			floor.name = "f"+Random.Range(1, 9999);
			floor.GetComponent<Jump_1_Floor>().id = 1;
			lastFloor1 = floor;
		}
		//------/floor1----------//
		//-------floor2----------//
		if (floor2Count < 5){
			floor2Count++;
			floor = Instantiate (floor2F);
			Vector3 pos = floor.transform.position;
			if (lastFloor2 != null){//ระยะพื้น
				Vector3 posL = lastFloor2.transform.position;
				BoxCollider2D col = lastFloor2.GetComponent<BoxCollider2D>();
				Bounds bb = col.bounds;
				floorX2 = posL.x + bb.size.x - speed;	
			}
			pos.x = floorX2;
			floor.transform.position = pos;
			floor.name = "f"+Random.Range(1, 9999);
			floor.GetComponent<Jump_1_Floor>().id = 2;
			lastFloor2 = floor;
		}
		//------/floor2----------//
		//-------obstacle------//
		if (obstacleCount < 10){
			obstacleCount++;
			Vector3 coinPos = new Vector3(0, 0, 0);//coin pos
			if (obstacle != null){
				Vector3 posL = obstacle.transform.position;
				// The gap to the previous obstacle is random between min and max; the first
				// obstacle sits at x = 10 instead.
				obstacleX = posL.x+Random.Range(obstacleDistanceMin, obstacleDistanceMax);
				// The coin goes at the midpoint of the gap, so obstacles at 10 and 16 put it at
				// 13.
				coinPos.x = posL.x + (obstacleX - posL.x)/2;
				coinPos.y = Random.Range(-1.8f,3);
			}
			obstacleY = 0;
			// The roll runs 1–99, so obstacle1 is chosen 49 times in 99 and sits 0 to 1.9 below
			// zero, while obstacle2 sits within ±0.9.
			if (Random.Range(1, 100) < 50){
				obstacle = Instantiate (obstacle1);
				obstacleY -= Random.Range(0f, 1.9f);
			}else{
				obstacle = Instantiate (obstacle2);
				obstacleY = Random.Range(-0.9f, 0.9f);
			}
			Vector3 pos = obstacle.transform.position;
			pos.x = obstacleX;
			pos.y = obstacleY;
			obstacle.transform.position = pos;
			// Jump_1_Duck detects a hit by this exact name.
			obstacle.name = "obs";
			//-----coin drop-----//
			if (coinPos.x != 0){
				// A coin drops with (value − 1) out of 99 chance per obstacle.
				if (Random.Range(1, 100) < chanceSpawnCoinPerSeconde){
					coin = Instantiate(coinF);
					coin.transform.position = coinPos;
				}
			}
			//-----/coin drop-----//
		}
		//------/obstacle------//
		//---increase speed-----//
		delayIncreaseSpeed -= Time.deltaTime;
		// Adds the interval rather than resetting, so frame overshoot is not lost.
		if (delayIncreaseSpeed < 0 && !allowGameover){
			delayIncreaseSpeed += TimeIncreaseSpeed;
			speed += increaseSpeed;
			if (speed > maxSpeed){
				speed = maxSpeed;
			}
		}
		//-----score----//
		delayScore -= Time.deltaTime;
		// delayScore starts at 0, so the first award comes on the first frame and then one per
		// second.
		if (delayScore < 0){
			delayScore += 1f;
			score += expPerSconde;
		}
		//-----/score----//
		//----info----//
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
		MinigameInformationUI.score = score;
		//----/info----//
	}
}
