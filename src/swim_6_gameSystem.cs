/*
 * Runs a side-scrolling swim minigame. While one direction is held, the duck moves up or down by
 * swimSpeed per frame. Obstacles and coins move themselves left by the static sceneSpeed, while
 * this system keeps 10 obstacles alive and raises sceneSpeed on a timer. Each speed change is
 * copied into four background layers. Swim_6_Obstacle decrements obstacleCount when it leaves and
 * calls gameover on contact with the duck. Input comes from UI buttons or arrow keys through
 * buttonDown and buttonUp.
 */
using UnityEngine;
using DUCK;

public class Swim_6_GameSystem : MonoBehaviour
{
	public float swimSpeed;
	public float sceneSpeedStart;
	public float increaseSceneSpeed;
	public float everySecondIncrease;
	public float maxSceneSpeed;
	public float obstacleDistanceMin;
	public float obstacleDistanceMax;
	public int chanceSpawnCoin;
	public float exp;
	public GameObject obstaclePref;
	public GameObject coinPref;
    public GameObject canvas;
    private GameObject duck;
    private bool allowGameover;

	/// <summary>
	/// Measured in units per frame: obstacles and coins subtract it from x each frame without
	/// scaling by deltaTime.
	/// </summary>
	public static float sceneSpeed;
	/// <summary>
	/// At most one of the two swim flags is true, because buttonDown refuses a direction while the
	/// other one is held.
	/// </summary>
	private bool allowSwimUp;
	private bool allowSwimDown;
	private float delayIncrease;

	public static int obstacleCount;
	/// <summary>
	/// X position for the next obstacle; 10 for the first one.
	/// </summary>
	private float lastX;
	private GameObject obstacle;
	/// <summary>
	/// The orthographic size is half the visible height. The duck and spawn heights are kept within
	/// plus or minus (size - 1.5).
	/// </summary>
	private float cameraHeight;

	private GameObject coin;

    private int score;
	private float totalScore;
	private float delayScore;

    public void buttonDown(string id)
    {
        if (!allowGameover)
        {
            // Only the ids "up" and "down" are handled; any other id is ignored.
            if (id == "up" && !allowSwimDown)
            {
                allowSwimUp = true;
                duck.transform.rotation = Quaternion.Euler(0, 0, 30);
            }
            else if (id == "down" && !allowSwimUp)
            {
                allowSwimDown = true;
                duck.transform.rotation = Quaternion.Euler(0, 0, 330);
            }
        }
    }
    public void buttonUp(string id)
    {
        if (!allowGameover)
        {
            if (id == "up" && allowSwimUp)
            {
                allowSwimUp = false;
                duck.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            else if (id == "down" && allowSwimDown)
            {
                allowSwimDown = false;
                duck.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }
    public void gameover()
    {
        if (!allowGameover)
        {
            // Turning off isKinematic hands the duck to physics once the scene speed drops to
            // zero.
            duck.GetComponent<Rigidbody2D>().isKinematic = false;
            sceneSpeed = 0;
            allowGameover = true;
            AccessData.addExp(AccessData.typeEXP.expSwim, score);
            CoinSystem.deposit();
            AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
        }
    }

    void Start ()
	{
		print ("AssignControl.keyboard = " + AssignControl.keyboard);
		// Keyboard mode hides the on-screen button canvas.
		if (AssignControl.keyboard) 
		{
            canvas.SetActive(false);
		} 
		delayScore = 1;
		totalScore = 0;
        score = 0;
		allowGameover = false;

		allowSwimUp = false;
		allowSwimDown = false;
        duck = GameObject.Find("Duck");

		sceneSpeed = sceneSpeedStart;
		delayIncrease = everySecondIncrease;


		obstacleCount = 0;
		lastX = 10;

		cameraHeight = Camera.main.GetComponent<Camera> ().orthographicSize;


		// Layer speeds are offset from the scene speed. Example: sceneSpeed 0.1 gives 0.16, 0.14,
		// 0.12 and 0.1 for layers 1 to 4.
		GetComponent<AnimationBG_SVG> ().layer1Speed = sceneSpeed + 0.06f;
		GetComponent<AnimationBG_SVG> ().layer2Speed = sceneSpeed + 0.04f;
		GetComponent<AnimationBG_SVG> ().layer3Speed = sceneSpeed + 0.02f;
		GetComponent<AnimationBG_SVG> ().layer4Speed = sceneSpeed;
    }

	void Update()
	{
		// Time.deltaTime is 0 while Time.timeScale is 0, so nothing moves or spawns while paused.
		if (Time.deltaTime == 0) {
			return;
		}
        MinigameInformationUI.coin = CoinSystem.coinInPocket;
        MinigameInformationUI.score = score;

        Vector3 p;
        p = duck.transform.position;
        Vector3 cameraPos = Camera.main.transform.position;
        if (allowSwimUp)
        {
            // Example: size 5 keeps the duck within about y -3.5..3.5. Movement stops at the limit
            // but can overshoot it by one step.
            if (p.y < cameraHeight - 1.5f)
            {
                p.y += swimSpeed;
            }
        }
        else if (allowSwimDown)
        {
            if (p.y > -(cameraHeight - 1.5f))
            {
                p.y -= swimSpeed;
            }
        }
        duck.transform.position = p;

        delayIncrease -= Time.deltaTime;
		if(delayIncrease < 0)
		{
			// Adding the interval back keeps leftover time, so speed-ups stay on schedule; the
			// layers are updated only when speed changes.
			delayIncrease += everySecondIncrease;
			sceneSpeed += increaseSceneSpeed;

			if(sceneSpeed > maxSceneSpeed)
			{
				sceneSpeed = maxSceneSpeed;
			}


			GetComponent<AnimationBG_SVG> ().layer1Speed = sceneSpeed + 0.06f;
			GetComponent<AnimationBG_SVG> ().layer2Speed = sceneSpeed + 0.04f;
			GetComponent<AnimationBG_SVG> ().layer3Speed = sceneSpeed + 0.02f;
			GetComponent<AnimationBG_SVG> ().layer4Speed = sceneSpeed;
		}
		
		// At most one obstacle spawns per frame until there are 10 alive.
		if (obstacleCount < 10) 
		{
			obstacleCount += 1;
            Vector3 coinPos = new Vector3(0, 0, 0);
            // The first spawn has no previous obstacle, so it goes to lastX 10 and coinPos.x stays
            // 0, which skips the coin.
            if (obstacle != null)
			{
				Vector3 lastPos = obstacle.transform.position;
				// Example: the previous obstacle is at x 12 and the new gap gives 16, so the coin
				// goes midway at x 14, at its own random height.
				lastX = lastPos.x + Random.Range (obstacleDistanceMin , obstacleDistanceMax);
                coinPos.x = lastPos.x + ((lastX - lastPos.x) /2);

                float y = Random.Range (0.1f, cameraHeight - 1.5f);
				// Range(1,100) yields 1..99, so 49 of 99 rolls pick the upper half.
				if(Random.Range(1,100) < 50)
				{
                    coinPos.y = y;
                }
				else
				{
                    coinPos.y = -y;
                }
			} 

			obstacle = (GameObject)Instantiate (obstaclePref);
			p = obstacle.transform.position;
			float offsetY = Random.Range (0.1f, cameraHeight - 1.5f);
			if(Random.Range(1,100) < 50)
			{
				p.y = offsetY;
			}
			else
			{
				p.y = -offsetY;
			}
			p.x = lastX;
			obstacle.transform.position = p;

            if (coinPos.x != 0 && Random.Range(1, 100) < chanceSpawnCoin)
            {
                coin = (GameObject)Instantiate(coinPref);
                coin.transform.position = coinPos;
            }

		}

		delayScore -= Time.deltaTime;
		if(delayScore < 0)
		{
			// The score shown is the integer part of the accumulated exp. Example: exp 1.5 gives
			// 1, 3, 4, 6 over four seconds.
			delayScore += 1;
			totalScore += exp;
			score = (int)totalScore;
        }

        // Arrow keys route through the same handlers as the UI buttons.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            buttonDown("up");
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            buttonDown("down");
        }
        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            buttonUp("up");
        }
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            buttonUp("down");
        }

    }
}
