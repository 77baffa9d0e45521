/*
 * Scrolls the coin left by sceneSpeed units per frame and destroys it once it is more than 10
 * units left of the camera.
 */
using UnityEngine;
using DUCK;

public class Swim_6_Coin : MonoBehaviour
{

	void Start ()
	{
	}

	void Update ()
	{
		Vector3 camPos = Camera.main.transform.position;
		Vector3 p = transform.position;
		if( (camPos.x - p.x) > 10)
		{
			Destroy (gameObject);
		}
		p.x -= Swim_6_GameSystem.sceneSpeed;

		transform.position = p;


	}
}
