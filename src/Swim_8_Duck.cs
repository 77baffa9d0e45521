/*
 * Player duck for the bubble chase. Arrow keys go through buttonDown and buttonUp, which are also
 * public for on-screen buttons. They only set direction flags. Update then applies an impulse on
 * every frame in which a flag is set. speedX and speedY are written each frame by Swim_8_System to
 * match the bubble's pace, and touching the object named "bubble_mask" asks that system to end the
 * game.
 */
using UnityEngine;

public class Swim_8_Duck : MonoBehaviour
{

    public float speedY;
    public float speedX;
    /// <summary>
    /// 1 while up is held, -1 otherwise; only a positive value adds thrust, so gravity or drag
    /// alone moves the duck down.
    /// </summary>
    int verticalMove;
    int horizontalMove;
    GameObject system;
    float momentum;
    int momentumside;

    // Use this for initialization
    void Start()
    {
        system = GameObject.Find("EventSystem");
        verticalMove = -1;
        horizontalMove = 0;
        momentum = 0.0f;
    }

    // Update is called once per time
    void Update()
    {

        // A zero delta means the game is paused, so no impulses are added.
        if (Time.deltaTime == 0)
            return;
        Vector3 playerpos = this.transform.position;
        if (horizontalMove > 0)
        {
            // Impulse mode adds speedX every frame the key is held, so the push grows with frame
            // rate as well as hold time.
            GetComponent<Rigidbody2D>().AddForce(Vector2.right * speedX, ForceMode2D.Impulse); ;
        }
        else if (horizontalMove < 0)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.left * speedX, ForceMode2D.Impulse); ;
        }
        if (verticalMove > 0)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * speedY, ForceMode2D.Impulse); ;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
            buttonDown("up");

        if (Input.GetKeyDown(KeyCode.RightArrow))
            buttonDown("right");

        if (Input.GetKeyDown(KeyCode.LeftArrow))
            buttonDown("left");
        if (Input.GetKeyUp(KeyCode.UpArrow))
            buttonUp("up");

        if (Input.GetKeyUp(KeyCode.RightArrow))
            buttonUp("right");

        if (Input.GetKeyUp(KeyCode.LeftArrow))
            buttonUp("left");

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        string name = other.gameObject.name;
        if (name == "bubble_mask")
        {
            // Swim_8_System.gameover ignores repeat calls, so touching the bubble again during the
            // death delay does nothing more.
            system.GetComponent<Swim_8_System>().gameover();
        }


    }
   
    public void buttonDown(string id)
    {

        if(id == "up")
        {
            verticalMove = 1;
            // The 30 degree tilt shows the duck swimming up; buttonUp resets it to level.
            transform.rotation = Quaternion.Euler(0, 0, 30);
        }
        else if(id == "left")
        {
            horizontalMove = -1;
            momentum = 0.0f;
            momentumside = 0;
        }
        else if (id == "right")
        {
            horizontalMove = 1;
            momentum = 0.0f;
            momentumside = 0;
        }
    }

    public void buttonUp(string id)
    {
        if (id == "up")
        {
            verticalMove = -1;
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (id == "left")
        {
            horizontalMove = 0;
            // momentum and momentumside record the side and pace of the last release and are
            // cleared when a side key is pressed again.
            momentum = speedX;
            momentumside = -1;
        }
        else if (id == "right")
        {
            horizontalMove = 0;
            momentum = speedX;
            momentumside = 1;
        }
    }
}
