/*
 * Trigger attached below the player that keeps the player's isGround flag current. Entering or
 * staying in contact with anything other than the player sets the flag, and leaving any such
 * object clears it.
 */
using UnityEngine;

public class groundcheck_minigamejump3 : MonoBehaviour
{
    public GameObject player;
    private control_minigamejump3 playerctrl;

    // Use this for initialization
    void Start()
    {
        playerctrl = player.GetComponent<control_minigamejump3>();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject != player)
        {


            playerctrl.isGround = true;
        }


    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject != player)
        {

            playerctrl.isGround = true;
        }

    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject != player)
        {

            // If two supports overlap, leaving one clears the flag even while the other is still
            // touching, until a stay callback sets it again.
            playerctrl.isGround = false;
        }
    }
}
