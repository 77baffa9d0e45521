/*
 * Moves the runner's player body and ends the run when it falls behind. Each frame Update
 * publishes this object as the static player and copies MinigameRun4GameSystem.speed into the
 * body's horizontal velocity. It also parks the separate duck sprite object just above the body.
 * Once the body is more than 2 units behind the camera's left edge, Update zeroes the shared speed
 * and calls the system's gameover. Jumps go through onClickButton, which Space also reaches, and
 * only landing on a ground-tagged object re-arms them.
 */
using UnityEngine;
using DUCK;

public class MinigameRun4Control : MonoBehaviour
{
	public GameObject flip;
    public static GameObject player;
	/// <summary>
	/// True at start and after each landing on ground; cleared by a jump, so the player cannot jump
	/// again in mid-air.
	/// </summary>
	private bool allowJump;
	private GameObject duck;
    private GameObject system;

	void Start()
	{
		allowJump = true;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        system = GameObject.Find("gameSystem");
    }
	void OnCollisionEnter2D(Collision2D coll) 
	{
        // Only objects carrying a Properties component are tag-checked, so landing on anything
        // else leaves the jump locked.
        if (coll.gameObject.GetComponents<Properties>().Length > 0 &&
            EasyAccessG1.G1_GetTag(coll.gameObject) == "ground") 
		{
			allowJump = true;
			DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.run, 0);
		}
	}
	public void onClickButton()
	{
        if (allowJump)
        {
            allowJump = false;
            DuckSpriteAnimationControl.setPlay(duck, DuckSpriteAnimationControl.ActingList.jumpWing, 1);
            // Uses the default force mode for a single frame, so the jump height depends on the
            // body's mass and gravity.
            gameObject.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 800);
        }
	}

	void Update()
	{
        MinigameRun4Control.player = gameObject;

        Vector3 spp = Camera.main.transform.position;
        Vector3 playerPos = gameObject.transform.position;
        // Example: camera x 10 with horzExtent 9 puts the left edge at 1, so the run ends once the
        // player's x is -1 or less.
        if( (spp.x - aspectset.horzExtent) >= (playerPos.x + 2) )
        {
            // Zero speed also halts the game system's Update, which only runs while speed is above
            // 0. The system's guard makes the gameover call that repeats each frame take effect
            // only once.
            MinigameRun4GameSystem.speed = 0;
            system.GetComponent<MinigameRun4GameSystem>().gameover();
        }
        else
        {
            {
                Vector2 p = gameObject.GetComponent<Rigidbody2D>().velocity;

                p.x = MinigameRun4GameSystem.speed;

                // Catch-up rule: a player more than 3 units behind the camera centre moves 1
                // unit/s faster. Example: speed 5 becomes 6 until the player is back within 3.
                if (transform.position.x < Camera.main.transform.position.x - 3)
                {
                    p.x = MinigameRun4GameSystem.speed + 1;
                }

                gameObject.GetComponent<Rigidbody2D>().velocity = p;

                // duck is found by name each frame; the landing and jump animation calls use this
                // reference.
                duck = GameObject.Find("duck mc_origin");
                Vector3 pos = gameObject.transform.position;
                pos.y += 0.2f;
                duck.transform.position = pos;
            }

            if (Input.GetKeyDown(KeyCode.Space))
            {
                onClickButton();
            }
        }
	}
}
