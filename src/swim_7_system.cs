/*
 * Runs a swim minigame where the camera moves right by sceneSpeed per frame until game over.
 * Obstacles are cloned from scene objects named "obstacle1" to "obstacleN" and placed in columns
 * of increasing x. Each column gets a tier-1 obstacle plus chance-based tier-2 and tier-3 ones at
 * the same x. Only tier 1 counts toward the 10-column limit, and Swim_7_Obstacle releases that
 * slot when it falls below the line. Timers raise speed, add score and roll coins ahead of the
 * camera. gameover runs once, banking exp and coins.
 */
using UnityEngine;
using DUCK;

public class Swim_7_System : MonoBehaviour
{
	public float sceneSpeedStart;
	public float increaseSceneSpeed;
	public float everySecondIncrease;
	public float maxSceneSpeed;
	public float obstacleDistanceMin;
	public float obstacleDistanceMax;
	public float forceNumber;
	public int obstacleTypeNumber;
	public int chanceSpawnObstacleTier2;
	public int chanceSpawnObstacleTier3;
	public float chanceSpawnCoin;
	public float timeSpawnCoinSeconde;
	public float expPerSeconde;
	public bool immortalMode;
	public GameObject coinPref;

    private bool allowGameover;
    /// <summary>
    /// Measured in units per frame: the camera x is advanced by it each frame without scaling by
    /// deltaTime.
    /// </summary>
    private float sceneSpeed;
    public static int obstacleCount;
	private GameObject obstacle;
	private GameObject obstaclePref;
	/// <summary>
	/// X position of the next obstacle column.
	/// </summary>
	private float lastX;
	private float delayIncrease;

	public static int floor1Count;
	public static int floor2Count;
	public static int floor3Count;
	private GameObject lastFloor1;
	private GameObject lastFloor2;
	private GameObject lastFloor3;
	private float floorX1;
	private float floorX2;
	private float floorX3;
	private GameObject floor;

	private GameObject coin;
	private float delaySpawnCoin;
	private float score;
	private float delayScore;

    public void gameover()
    {
        if(!allowGameover)
        {
            allowGameover = true;
            AccessData.addExp(AccessData.typeEXP.expSwim, score);
            CoinSystem.deposit();
            AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
        }
    }

    void Start ()
	{
        allowGameover = false;
        sceneSpeed = sceneSpeedStart;
		lastX = 10;
		obstacleCount = 0;
		delayIncrease = everySecondIncrease;
		lastX = 10;
		floor1Count = 0;
		floor2Count = 0;
		floor3Count = 0;
		floorX1 = -8;
		floorX2 = -8;
		floorX3 = -8;
		delaySpawnCoin = timeSpawnCoinSeconde;
		score = 0;
		delayScore = 1;
	}

	void Update ()
	{
		Debug.Log ("Time " + Time.deltaTime);
		// Time.deltaTime is 0 while Time.timeScale is 0, so the whole step is skipped while
		// paused.
		if (Time.deltaTime == 0) {
			return;
		}

		Vector3 camPos = Camera.main.transform.position;
        // After gameover the camera stops, but spawning, scoring and coin rolls below keep running
        // until the scene changes.
        if (!allowGameover)
        {
            camPos.x += sceneSpeed;
            Camera.main.transform.position= camPos;
        }
		
		delayIncrease -= Time.deltaTime;
		if(delayIncrease < 0)
		{
			delayIncrease += everySecondIncrease;
			sceneSpeed += increaseSceneSpeed;
			
			if(sceneSpeed > maxSceneSpeed)
			{
				sceneSpeed = maxSceneSpeed;
			}
		}

		if (obstacleCount < 10) 
		{
			obstacleCount += 1;
			// The integer Random.Range excludes its maximum, so N types give 1..N; for example, N
			// 3 picks obstacle1 to obstacle3. The templates are live scene objects found by name.
			obstaclePref = GameObject.Find("obstacle" + Random.Range(1, obstacleTypeNumber +1));
			obstacle = (GameObject)Instantiate (obstaclePref);
			obstacle.name = "obs" + obstacleCount;
			Vector3 p = obstacle.transform.position;
			p.x = lastX;
			obstacle.transform.position = p;
			// Making the clone non-kinematic lets physics move it, both under gravity and from the
			// click force.
			obstacle.GetComponent<Rigidbody2D>().isKinematic = false;
			obstacle.GetComponent<Swim_7_Obstacle>().forceNumber = forceNumber;
			obstacle.GetComponent<Swim_7_Obstacle>().myTier = 1;
			obstacle.GetComponent<Swim_7_Obstacle>().immortalMode = immortalMode;
			
			// Range(1,100) yields 1..99, so chanceSpawnObstacleTier2 40 adds a second obstacle on
			// 39 of 99 rolls; tier 3 is rolled independently.
			if(Random.Range(1,100) < chanceSpawnObstacleTier2)
			{
				obstaclePref = GameObject.Find("obstacle" + Random.Range(1, obstacleTypeNumber +1));
				obstacle = (GameObject)Instantiate (obstaclePref);
				obstacle.name = "obs" + obstacleCount + "_2"; 
				p = obstacle.transform.position;
				p.x = lastX;
				obstacle.transform.position = p;
				obstacle.GetComponent<Rigidbody2D>().isKinematic = false;
				obstacle.GetComponent<Swim_7_Obstacle>().forceNumber = forceNumber;
				obstacle.GetComponent<Swim_7_Obstacle>().myTier = 2;
				obstacle.GetComponent<Swim_7_Obstacle>().immortalMode = immortalMode;
			}
			
			if(Random.Range(1,100) < chanceSpawnObstacleTier3)
			{
				obstaclePref = GameObject.Find("obstacle" + Random.Range(1, obstacleTypeNumber +1));
				obstacle = (GameObject)Instantiate (obstaclePref);
				obstacle.name = "obs" + obstacleCount + "_3";
				p = obstacle.transform.position;
				p.x = lastX;
				obstacle.transform.position = p;
				obstacle.GetComponent<Rigidbody2D>().isKinematic = false;
				obstacle.GetComponent<Swim_7_Obstacle>().forceNumber = forceNumber;
				obstacle.GetComponent<Swim_7_Obstacle>().myTier = 3;
				obstacle.GetComponent<Swim_7_Obstacle>().immortalMode = immortalMode;
			}
			
			// Example: lastX 10 with a gap range of 3..6 puts the next column between 13 and 16.
			lastX += Random.Range (obstacleDistanceMin, obstacleDistanceMax);
		}
		
		delayScore -= Time.deltaTime;
		if(delayScore < 0)
		{
			// Adding 1 back keeps leftover time, so score rises by expPerSeconde per elapsed
			// second.
			delayScore += 1;
			score += expPerSeconde;
		}

		delaySpawnCoin -= Time.deltaTime;
		if(delaySpawnCoin < 0)
		{
			delaySpawnCoin += timeSpawnCoinSeconde;
			// The float chance is compared with an integer roll of 1..99.
			if(Random.Range(1, 100) < chanceSpawnCoin)
			{
				coin = (GameObject)Instantiate(coinPref);

                Vector3 pCoin = coin.transform.position;
                // camPos already includes this frame's camera move, so the coin appears 10 units
                // ahead of the camera. Swim_7_Coin removes it once it is 10 units behind.
                pCoin.x = camPos.x + 10;
				coin.transform.position = pCoin;
			}
		}

        MinigameInformationUI.coin = CoinSystem.coinInPocket;
        MinigameInformationUI.score = score;
    }
}
