/*
 * Each spawned obstacle hides its pole and floor child sprites by setting alpha to 0 on start. It
 * destroys itself once it is more than 7 units past the camera's left edge. Destroying it frees a
 * slot in the game system's obstacleCount, so a replacement is spawned.
 */
using UnityEngine;
using DUCK;

public class MinigameRun4Obstacle : MonoBehaviour
{
    private GameObject pole;
    private GameObject floor;

	void Start () 
    {
        pole = GameObject.Find(gameObject.name + "/obstacle_pole");
        pole.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);

        floor = GameObject.Find(gameObject.name + "/obstacle_floor");
        floor.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);

    }
	
	void Update()
	{
		Vector3 spp = Camera.main.transform.position;
		Vector3 p = gameObject.transform.position;
        if ((spp.x - aspectset.horzExtent) >= (p.x + 7))
		{
			MinigameRun4GameSystem.obstacleCount -= 1;
			Destroy (gameObject);
		}
	}
}
