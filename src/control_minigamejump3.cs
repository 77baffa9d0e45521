/*
 * Drives the player in a vertical climbing minigame. Each frame it merges arrow keys and on-screen
 * button flags into a horizontal direction, sets the Rigidbody2D's horizontal velocity, applies a
 * jump impulse while grounded, and moves the head hitbox, foot hitbox and the separate sprite
 * object with the body. isGround is written from outside by a trigger script. The camera eases
 * toward the static height cam_y. Falling 5 units below the camera starts the end-scene fade and
 * sets pause, so the fade is requested only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class control_minigamejump3 : MonoBehaviour {




    GameObject image;
    public GameObject headhit;
    public GameObject foothit;
    public Dictionary<KeyCode, bool> key;
    public bool isGround = false;
    public GameObject m_camera;
    float rotation = 0;



    public GameObject buttonleft;
    public GameObject buttonright;
    public GameObject buttongyro;
    public GameObject canvas;

    public static float cam_y = 3.2F;
    /// <summary>
    /// Button handlers: ld/lu and rd/ru set and clear the same flags the arrow keys use, so touch
    /// and keyboard share the movement path in Update.
    /// </summary>
    public void ld( ){ key[KeyCode.LeftArrow] = true; }
    public void lu( ){ key[KeyCode.LeftArrow] = false;}
    public void rd( ){ key[KeyCode.RightArrow] = true;}
    public void ru( ){ key[KeyCode.RightArrow] = false; }
    /// <summary>
    /// Applies an upward impulse of 725 only while isGround is true; Update applies the same force
    /// for the Up arrow.
    /// </summary>
    public void jump(){
		if (isGround) 
			GetComponent<Rigidbody2D> ().AddForceAtPosition (Vector2.up * 725.0F,   transform.position);

	}


    public bool pause = false;

    // Use this for initialization
    void Start () {

        pause = false;
        cam_y = 3.2F;
        rotation = 0;
        // Both entries must exist before Update reads them, or the dictionary lookup throws
        // KeyNotFoundException.
        key = new Dictionary<KeyCode, bool>();
        key[KeyCode.RightArrow] = false;
        key[KeyCode.LeftArrow] = false;
        // The visible sprite is a separate object; this object's own renderer is hidden below, and
        // image is moved onto it each frame.
        image = GameObject.Find("DuckMaster");
		GetComponent<Renderer> ().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		// This runs before the pause check, so the coin display keeps updating while paused.
		MinigameInformationUI.coin = CoinSystem.coinInPocket;
        if (pause) return;
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			// Inside this branch GetKeyDown is true, so this only ever sets the flag; the GetKeyUp
			// checks below clear it.
			key [KeyCode.RightArrow] = Input.GetKeyDown (KeyCode.RightArrow);
		}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			key [KeyCode.LeftArrow] = Input.GetKeyDown (KeyCode.LeftArrow);
		}

		float direction = 0;
		bool isup = false;

		if (Input.GetKeyDown (KeyCode.UpArrow) || isup)
		{
			if(isGround)
			{
                GetComponent<Rigidbody2D> ().AddForceAtPosition (Vector2.up * 725.0F,   transform.position);

			}
		}  

		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			key [KeyCode.RightArrow] = false;
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			key [KeyCode.LeftArrow] = false;
		}
		// Right wins when both directions are held, so direction stays within -1..1 before the rotation
		// adjustment.
		if (key [KeyCode.RightArrow]) {
			direction += 1.0f;

		} else if (key [KeyCode.LeftArrow]) {
			direction -= 1.0f;
		}
		if (direction == 0) {
            DuckSpriteAnimationControl.setPlay(GameObject.Find("DuckMaster"), DuckSpriteAnimationControl.ActingList.stand,0);
		} else {
            DuckSpriteAnimationControl.setPlay(GameObject.Find("DuckMaster"), DuckSpriteAnimationControl.ActingList.run, 0);
        }

		// The rotation adjustment can push direction to -2..2, so horizontal speed ranges from -6 to 6.
		if (rotation > 5.0f) {
			direction -= 1;
		} else if (rotation < -5.0f) {
			direction += 1;
		}




		// Only x is replaced, and the current y velocity is kept so gravity and jump impulses
		// still act; direction 1 gives 3 units per second to the right.
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (direction * 3.0f, GetComponent<Rigidbody2D> ().velocity.y);

		headhit.transform.position = new Vector2 (transform.position.x, transform.position.y + 0.75F);
		foothit.transform.position = new Vector2 (transform.position.x, transform.position.y - 0.25F);
        image.transform.position = new Vector2 (transform.position.x, transform.position.y + 0.2F);


        Vector3 pcam = m_camera.transform.position;
        // Moves one eighth of the remaining gap each frame: from y 0 toward 3.2 the camera goes to
        // 0.4, then 0.75, and so on.
        pcam.y = pcam.y + ((cam_y - pcam.y) / 8);
        m_camera.transform.position = pcam;

        // Keeps the last facing when idle; direction of 2 would also double the sprite width.
        if (direction != 0) {
			image.transform.localScale = new Vector3 (0.5F * direction, 0.5F, image.transform.localScale.z);
		}

        // Setting pause stops the fade from being requested again, because Update returns early on
        // later frames.
        if (transform.position.y < (m_camera.transform.position.y - 5.0F) && !pause)
        {
            AutoFade.LoadLevel("minigame_endscene", 2, 2f, Color.white);
            pause = true;
        }
    }
}
