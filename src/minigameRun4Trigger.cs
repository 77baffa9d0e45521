/*
 * Makes a platform one-way: its collider is a trigger while the player is below 0.5 above it, and
 * solid otherwise.
 */
using UnityEngine;
using DUCK;

public class MinigameRun4Trigger : MonoBehaviour 
{
	private GameObject player;

	void Start()
	{
		
	}
	void Update()
	{
        player = MinigameRun4Control.player;
        if (player.transform.position.y < (gameObject.transform.position.y + 0.5))
        {
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        else
        {
            gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
        }
	}
}
