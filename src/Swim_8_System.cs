/*
 * Runs the bubble chase minigame. Each frame it keeps five scrolling floor pieces in place, moves
 * the bubble toward a random target inside the "area" object and picks a new target on arrival,
 * slowly shrinks the bubble and raises its speed, and adds score once per second. The duck's push
 * strength is copied from the bubble's step each frame. gameover freezes play, and after a 1.5
 * second delay Update awards experience, deposits coins and fades to the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Swim_8_System : MonoBehaviour {
    public float bubbleScaleSpeed;
    public float delayBubbleScale;
    public float bubbleMoveSpeedStart;
    public float increaseBubbleSpeed;
    public float delayBubbleSpeed;
    public float bubbleMaxSpeed;
    public float exp;

    public int chanceSpawnCoin;
    public GameObject coinPref;
    public GameObject floor1F;
    public GameObject Canvas;


    GameObject duck;
    GameObject bubble;
    GameObject area;
    float delayNewPos;
    bool allowNewPos;
    float bubbleSpeed;
    float newX;
    float newY;
    float dx;
    float dy;
    float delayScale;
    float delaySpeed;
    int scaleSide;
    float score;
    float delayScore;
    float totalScore;
    bool allowGameover;

    GameObject coin;

    GameObject lather;
  /// <summary>
  /// Swim_8_Bg decrements this when a floor piece scrolls off, so Update spawns a replacement.
  /// </summary>
  public static int floor1Count;
    GameObject floor;
    GameObject lastFloor1;
    float floorX1;


    /// <summary>
    /// Distance every floor piece moves left per frame, read by Swim_8_Bg.
    /// </summary>
    public static float speed;


    GameObject latherBreakVfx;

     

    bool allowScale;
    float nextScaleX;
    float nextScaleY;

     /// <summary>
     /// 99 is the marker for "no end pending"; any other value counts down to the scene change.
     /// </summary>
     float delayEndScene;

    public void gameover()
    {
        // allowGameover doubles as the "already over" flag, so the freeze and timer start only
        // once.
        if (!allowGameover)
        {
            bubbleSpeed = 0;
            lather.SetActive(false);
            latherBreakVfx.GetComponent<Animator>().speed = 1.0f;
            duck.GetComponent<Swim_8_Duck>().speedY = 0;
            duck.GetComponent<Swim_8_Duck>().speedX = 0;
            // Zeroing both duck speeds stops its impulses; Update returns early after this, so
            // they stay zero.
            duck.GetComponent<Rigidbody2D>().gravityScale = 1.0f;  // to die
            allowGameover = true;
			delayEndScene = 1.5f;
        }
    }

    // Use this for initialization
    void Start () {
        // Keyboard players use arrow keys, so the on-screen control Canvas is hidden.
        if (AssignControl.keyboard)
        {
            Canvas.SetActive(false);
        }
        duck = GameObject.Find("Duck");
        bubble = GameObject.Find("bubble_mask");
        area = GameObject.Find("area");
        lather = GameObject.Find(bubble.name + "/lather");
        latherBreakVfx = GameObject.Find(bubble.name + "/latherVfx");
        latherBreakVfx.GetComponent<Animator>().speed = 0.0f;
       
        scaleSide = -1;
        delayScale = delayBubbleScale;
        nextScaleX = bubble.transform.localScale.x;
	    allowNewPos = true;
	    delayNewPos = 2.0f;
	    bubbleSpeed = bubbleMoveSpeedStart;
	    delaySpeed = delayBubbleSpeed;
        delayScore = 1.0f;
        totalScore = 0;
        score = 0;
        allowGameover = false;
        speed = 0.02f;

        floor1Count = 0;
       
        floorX1 = -8;


        allowScale = false;

        float a = 0.0f;
        float b = 0.0f;
		
		delayEndScene = 99;

    }

    // Update is called once per frame
    void Update () {
        if (Time.deltaTime == 0)
            return;
		
		if(delayEndScene != 99)
		{
			delayEndScene-=Time.deltaTime;
			if(delayEndScene<0)
			{
				// Resetting to 99 first stops this block from repeating on later frames while the
				// fade runs.
				delayEndScene = 99;
				AccessData.addExp(AccessData.typeEXP.expSwim,score);
				CoinSystem.deposit();
				AutoFade.LoadLevel("minigame_endscene",2, 2, Color.white);
			}
		}

        // These UI values keep updating after game over so the final score stays shown.
        MinigameInformationUI.coin= CoinSystem.coinInPocket;
        MinigameInformationUI.score = score;

        if (allowGameover)
            return;
        // Spawns one piece per frame until five exist. The first one goes at x = -8; each later
        // one starts at the last piece's x plus its width, minus one frame of scroll.
        if (floor1Count < 5)
        {
            floor1Count++;
            floor = Instantiate(floor1F);
            Vector3 position = floor.transform.position;
            if (lastFloor1 != null)
            {
                Vector3 lastposition = lastFloor1.transform.position;
                Bounds floorBounds = lastFloor1.GetComponent<BoxCollider2D>().bounds;
                floorX1 = lastposition.x + floorBounds.size.x - speed;
            }
            position.x = floorX1;
            floor.transform.position = position;
            floor.name = "f" + Random.Range(1, 9999);
            lastFloor1 = floor;
        }


        Vector3 bubblepos = bubble.transform.position;
        if (allowNewPos)
        {
            allowNewPos = false;
            Bounds areaBounds = area.GetComponent<Renderer>().bounds;
            newX = Random.Range(areaBounds.min.x, areaBounds.max.x);
            newY = Random.Range(areaBounds.min.y, areaBounds.max.y);
            dx = newX - bubblepos.x;
            dy = newY - bubblepos.y;


            // Random.Range with ints excludes 100, so values 1 to 99 are drawn; chanceSpawnCoin 30
            // spawns a coin on 29 of them.
            if(Random.Range(1,100)< chanceSpawnCoin)
            {
                coin = Instantiate(coinPref);
                Vector3 pos = coin.transform.position;
                pos.x = newX;
                pos.y = newY;
                coin.transform.position = pos;
            }
        }
        int allowCount = 0;
        Vector2 direction = new Vector2(dx, dy);
        direction = direction / direction.magnitude;
        // Each axis stops on its own within 0.1 of the target; only when both have stopped does
        // allowCount reach 2 and a new target get chosen.
        if (Mathf.Abs(bubblepos.x - newX) > 0.1)
        {
            float speedX = direction.x * bubbleSpeed * Time.deltaTime;
            bubblepos.x += speedX;
            // The duck's push tracks the bubble's step this frame plus 0.05, so it can keep pace
            // as the bubble speeds up.
            duck.GetComponent<Swim_8_Duck>().speedX = Mathf.Abs(speedX) + 0.05f;
        }
        else
        {
            
            allowCount++;
        }
        if (Mathf.Abs(bubblepos.y - newY) > 0.1)
        {
            float speedY = direction.y * bubbleSpeed * Time.deltaTime;
            bubblepos.y += speedY;
            duck.GetComponent<Swim_8_Duck>().speedY = Mathf.Abs(speedY)+0.05f;
        }
        else
        {
            allowCount++;
        }
        bubble.transform.position = bubblepos;
        if(allowCount==2)
            allowNewPos = true;

        Vector3 scale = bubble.transform.localScale;
        delayScale -= Time.deltaTime;
        // Every delayBubbleScale seconds the target scale drops by bubbleScaleSpeed from the
        // current scale; once below 1 the target becomes 1.
        if (delayScale < 0)
        {
            delayScale += delayBubbleScale;
            
                nextScaleX = scale.x -bubbleScaleSpeed;
                nextScaleY = scale.y - bubbleScaleSpeed;
            
            if (scale.x < 1.0f)
            {
                nextScaleX = 1.0f;
                nextScaleY = 1.0f;
            }
        }
        
        // The real scale eases toward the target by 0.001 per frame and never goes below 1.
        if (nextScaleX < scale.x)
        {
            scale.x -= 0.001f;
            scale.y -= 0.001f;
            if (scale.x < 1.0f)
            {
                scale.x = 1.0f;
                scale.y = 1.0f;
            }
            bubble.transform.localScale = scale;
        }
        lather.transform.Rotate(Vector3.forward * 10 * Time.deltaTime);


        delaySpeed -= Time.deltaTime;
        if (delaySpeed < 0)
        {
            delaySpeed += delayBubbleSpeed;
            bubbleSpeed += increaseBubbleSpeed;
            // Each delayBubbleSpeed seconds adds increaseBubbleSpeed until bubbleMaxSpeed is
            // reached.
            if (bubbleSpeed > bubbleMaxSpeed)
            {
                bubbleSpeed = bubbleMaxSpeed;
            }
        }

        delayScore -= Time.deltaTime;
        if (delayScore < 0)
        {
            delayScore += 1;
            totalScore += exp;
            // Score is the whole part of the running total; with exp 2.5, after 3 seconds
            // totalScore is 7.5 and score is 7.
            score = (int)totalScore;
        }
    }
}
