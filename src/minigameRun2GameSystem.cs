/*
 * Runs a back-and-forth minigame. While Space is held (testdown), the duck moves forward at the
 * static speed with the run animation; on release (teston) it moves backward at the same speed,
 * shown with the stand animation. Speed and the wheel animator's speed rise together on a timer.
 * Coins drop at random x over the floor, and score grows each second. The static gameover flag
 * blocks input, and after it is set each frame also stops both obstacle animations.
 */
using UnityEngine;
using DUCK;

public class minigameRun2GameSystem : MonoBehaviour {
    
	public GameObject duck;
	/// <summary>
	/// False means moving backward, not standing still: Update sets velocity x to -speed.
	/// </summary>
	private bool forward;

    public static float speed;
    private float delayTimeUpSpeed;
    private float delayTimeObstacl;
    public GameObject obstacle_L;
    public GameObject obstacle_R;

    public GameObject wheelAnim;

    /// <summary>
    /// Static and shared with other scripts; Start resets it because static values outlive a scene
    /// reload.
    /// </summary>
    public static bool gameover;

    /// <summary>
    /// Published from set_speed_spike for other scripts; nothing here reads it.
    /// </summary>
    public static float spikeSpeed;

    private float delayDropCoin;
    private GameObject coin;

    private GameObject floorWheel;

    /// <summary>
    /// One-second countdown that adds set_exp_perSecond to score each time it expires.
    /// </summary>
    private float timeExp;
    private int score;

    public float set_time_delay_upspeed;
    public float set_increase_speed;
    public float set_first_speed;
    public int set_exp_perSecond;

    public float set_speed_spike;

    public int set_coin_dorp_rate;
    public float set_delay_coin_drop;
    public GameObject coinf;

	void Start () {
		forward = false;
        speed = set_first_speed;
        delayTimeUpSpeed = set_time_delay_upspeed;
        delayDropCoin = set_delay_coin_drop;
        spikeSpeed = set_speed_spike;
        gameover = false;
        timeExp = 1;
        score = 0;
        floorWheel = GameObject.Find("Run2_floor");
	}

    public void gameOverFunction()
    {
        // Guard so exp and coins are banked and the end scene is loaded only once.
        if (!gameover)
        {
            gameover = true;
            AccessData.addExp(AccessData.typeEXP.expRun, score);
            CoinSystem.deposit();
            AutoFade.LoadLevel("minigame_endscene", 2, 2, Color.white);
        }
    }

    public void testdown()
    {
        if (gameover) { return; }
        DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.run, 0);
        forward = true;
    }

    public void teston()
    {
        if (gameover) { return; }
        DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.stand, 0);
        forward = false;
    }

    public void setObstacleDelay()
    {
    }

    void Update()
    {
        if (gameover) {
            forward = false;
            obstacle_L.GetComponent<MinigameRun2Obstacle>().stopAnime();
            obstacle_R.GetComponent<MinigameRun2Obstacle>().stopAnime();
            return;
        }
        delayTimeObstacl -= Time.deltaTime;
        if(Mathf.Floor(delayTimeObstacl) == 0)
        {
            delayTimeObstacl = -10;
        }

        delayTimeUpSpeed -= Time.deltaTime;
        if (delayTimeUpSpeed < 0)
        {
            // Resets to the full interval instead of carrying the leftover, so each interval can
            // run up to a frame long.
            delayTimeUpSpeed = set_time_delay_upspeed;

            speed += set_increase_speed;
            // The animator gets the same increment so the wheel's visuals stay in step with the
            // duck's speed.
            wheelAnim.GetComponent<Animator>().speed += set_increase_speed;
        }

        // The velocity is widened to a Vector3, and only x is overwritten, so vertical motion from
        // physics is kept.
        Vector3 p = duck.GetComponent<Rigidbody2D>().velocity;
        if (forward) {
            p.x = speed;
        }
        else
        {
            p.x = -speed;
        }
		duck.GetComponent<Rigidbody2D> ().velocity = p;

        delayDropCoin -= Time.deltaTime;
        if(delayDropCoin <= 0)
        {
            delayDropCoin = set_delay_coin_drop;

            // The range is 1..99 and the test is <=, so a rate of 20 spawns a coin on 20 of 99
            // rolls.
            if(Random.Range(1,100) <= set_coin_dorp_rate)
            {
                coin = (GameObject)Instantiate(coinf);
                Vector3 pp = coin.transform.position;

                Vector3 min = floorWheel.GetComponent<Collider2D>().bounds.min;
                Vector3 max = floorWheel.GetComponent<Collider2D>().bounds.max;

                // Keeps a 2-unit margin inside the floor collider's bounds; y and z stay as the
                // prefab's.
                pp.x = Random.Range(min.x +2, max.x -2);
                coin.transform.position = pp;
            }
        }

        timeExp -= Time.deltaTime;
        if(timeExp <= 0)
        {
            timeExp = 1;
            score += set_exp_perSecond; 
        }

        MinigameInformationUI.coin = CoinSystem.coinInPocket;
        MinigameInformationUI.score = score;

        // Key down and key up each fire only in their own frame, so holding Space keeps the state
        // set last.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            testdown();
        }
        else if (Input.GetKeyUp(KeyCode.Space))
        {
            teston();
        }
    }
    
}
