/*
 * Scrolls the obstacle left by sceneSpeed each frame and frees its obstacleCount slot once it is
 * more than 10 units left of the camera. It ends the game when an object named "Duck" enters its
 * trigger, using the system found on "EventSystem".
 */
using UnityEngine;
using DUCK;

public class Swim_6_Obstacle : MonoBehaviour
{
	private GameObject system;

	void OnTriggerEnter2D(Collider2D other)
	{
        print(gameObject.name + "/OnTriggerEnter2D");

        string n = other.gameObject.name;
		
		if (n == "Duck")
		{
			system.GetComponent<Swim_6_GameSystem> ().gameover ();
		}
	}

	void Start ()
	{
		system = GameObject.Find ("EventSystem");
	}

	void Update ()
	{	
		// Skips movement while paused, matching the game system's own check.
		if (Time.deltaTime == 0) {
			return;
		}

		Vector3 camPos = Camera.main.transform.position;
		Vector3 p = transform.position;
		if( (camPos.x - p.x) > 10)
		{
			Swim_6_GameSystem.obstacleCount -= 1;
			Destroy (gameObject);
		}
		p.x -= Swim_6_GameSystem.sceneSpeed;

		transform.position = p;
	}
}
