/*
 * Runs the endless runner while the static speed is above 0. Each frame it drives its own body at
 * that speed and pins the camera's x to it. It tops the field up to 10 live obstacles, spawning at
 * most one per frame, and raises speed and score on a timer. The static speed and obstacleCount
 * are shared: the player controller zeroes speed on death, and each obstacle decrements
 * obstacleCount when it leaves the screen. gameover banks exp and coins and loads the end scene.
 */
using UnityEngine;
using DUCK;

public class MinigameRun4GameSystem : MonoBehaviour
{
	public float speedStart;
	public float increaseSpeed;
	public float TimeIncreaseSpeed;
	public float maxSpeed;
    public float obstacleDistanceMin;
    public float obstacleDistanceMax;
	public int chanceSpawnCoin;
    public float expPerSeconde;
    public GameObject obstacle1;
	public GameObject obstacle2;
	public static float speed;
	private float lastSpeed;
	/// <summary>
	/// Live obstacle count: incremented here on spawn and decremented by MinigameRun4Obstacle on
	/// despawn.
	/// </summary>
	public static int obstacleCount;
	private int countObstacleTotle;
    /// <summary>
    /// X position for the next obstacle. It is 8.3 for the first obstacle; after that it is the
    /// previous obstacle's x plus a random gap.
    /// </summary>
    private float positionXBuild;
    private GameObject lastObstacle;
	private float delayTime;
    private float score;
    private GameObject coin;
    /// <summary>
    /// Becomes true on the first gameover call and is never cleared, so scoring and the scene load
    /// happen once per run.
    /// </summary>
    private bool allowGameover;

    public void gameover()
    {
        if(!allowGameover)
        {
            allowGameover = true;
            AccessData.addExp(AccessData.typeEXP.expRun, score);
            CoinSystem.deposit();
            AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
        }
    }

	void Start()
	{
        score = 0;
		speed = speedStart;
		lastSpeed = speed;
		countObstacleTotle = 0;
		obstacleCount = 0;
        positionXBuild = 8.3f;
        // The first speed-up happens TimeIncreaseSpeed seconds after start.
        delayTime = TimeIncreaseSpeed;
        allowGameover = false;
	}
	/// <summary>
	/// Toggles pause: returns true when it resumes at the speed it paused at; speed 0 also stops
	/// Update, since that only runs while speed is above 0, so the body is stopped here.
	/// </summary>
	public bool PauseGame()
	{
		bool resumed = false;
		if (speed == 0) 
		{
			speed = lastSpeed;
			resumed = true;
		} 
		else
		{
			lastSpeed = speed;
			speed = 0;
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
		return resumed;
	}
	void Update()
	{
		if(speed > 0)
		{
			delayTime -= Time.deltaTime;

			Vector2 p = gameObject.GetComponent<Rigidbody2D>().velocity;
			p.x = speed;
			gameObject.GetComponent<Rigidbody2D>().velocity = p;

            // The camera follows this object's x and keeps its own y, with z fixed at -10.
            Camera.main.transform.position = new Vector3(transform.position.x, Camera.main.transform.position.y, -10);

            // At most one obstacle spawns per frame, so a shortfall is refilled over several
            // frames.
            if (obstacleCount < 10)
			{
                Vector3 pp;
                if(lastObstacle != null)
                {
                    pp = lastObstacle.transform.position;
                    // Example: the last obstacle is at x 20 and the gap range is 4..8, so the next
                    // one lands between 24 and 28.
                    positionXBuild = pp.x + Random.Range(obstacleDistanceMin, obstacleDistanceMax);
                }
				
				float h;
				// The integer Random.Range excludes its maximum, giving 1..9. Values 6..9 pick
				// obstacle1 (4 in 9); the rest pick obstacle2. Each prefab has its own vertical
				// jitter range.
				if(Random.Range(1, 10) > 5)
				{
					lastObstacle = (GameObject)Instantiate(obstacle1);
					h = Random.Range(-0.9f, 0.9f);
				}
				else
				{
					lastObstacle = (GameObject)Instantiate(obstacle2);
					h = Random.Range(-0.7f, 0.5f);
				}
				// The random name serves as the path prefix for finding this obstacle's coin
				// children below. MinigameRun4Obstacle also uses it to find its child sprites.
				lastObstacle.name = "obs" + Random.Range(1, 99999);
                if (positionXBuild != 0)
                {
                    pp = lastObstacle.transform.position;
                    pp.x = positionXBuild;
                    pp.y += h;
                    pp.z = 5;
                    lastObstacle.transform.position = pp;
                }

				countObstacleTotle += 1;
				obstacleCount += 1;

				// Random.Range(1,100) yields 1..99, so chanceSpawnCoin 30 passes on 1..29 (29 in
				// 99). On a pass, one coin slot n in 1..6 is kept and the other five are
				// destroyed; otherwise all six are removed.
				if(Random.Range(1,100) < chanceSpawnCoin)
				{
                    int n = Random.Range(1,7);
                    Debug.Log(n);
                    for (int i = 6; i > 0; i--)
					{
                        Debug.Log("i=" + i + "/ n=" + n);
                        if(i != n)
                        {
                            coin = GameObject.Find(lastObstacle.name + "/coin" + i);
                            Destroy(coin);
                        }
                    }
                    Debug.Log("--------------------");
				}
				else
				{
                    print("no coin");
                    for (int i=6; i>0; i--)
                    {
                        coin = GameObject.Find(lastObstacle.name + "/coin" + i);
                        Destroy(coin);
                    }
                    Debug.Log("--------------------");
                }
			}
			if(delayTime < 0)
			{
				// Adding the interval back, instead of resetting it, keeps the leftover time so
				// speed-ups stay on schedule. Score grows by expPerSeconde once per interval, and
				// speed is capped at maxSpeed.
				delayTime += TimeIncreaseSpeed;
				speed += increaseSpeed;
				if(speed > maxSpeed)
				{
					speed = maxSpeed;
				}
                score += expPerSeconde;
            }

            // Pushes the HUD values every frame while running.
            MinigameInformationUI.coin = CoinSystem.coinInPocket;
            MinigameInformationUI.score = score;
        }
	}
}
