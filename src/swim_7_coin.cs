/*
 * Destroys the coin once it is more than 10 units left of the camera; the coin never moves itself.
 */
using UnityEngine;
using DUCK;

public class Swim_7_Coin : MonoBehaviour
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
	}
}
