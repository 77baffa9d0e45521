/*
 * Marks a clickable obstacle. A click pushes it up by forceNumber, contact with "Duck" ends the
 * game unless immortalMode is set, and falling below the "Line" object destroys it. Only tier 1
 * frees an obstacleCount slot, because the system counts one slot per column.
 */
using UnityEngine;
using DUCK;

public class Swim_7_Obstacle : MonoBehaviour
{
	public float forceNumber;
	private GameObject destroyline;
	public bool immortalMode;
	public int myTier;
	private GameObject system;
	void OnTriggerEnter2D(Collider2D other)
	{
		string n = other.gameObject.name;
		
		if (n == "Duck" && !immortalMode)
		{
			system.GetComponent<Swim_7_System> ().gameover ();
		}
	}

	void _destroy()
	{
		if (myTier == 1) {
			Swim_7_System.obstacleCount -= 1;
		}
		Destroy (gameObject);
	}

    public void OnMouseDown()
	{
        Debug.Log("OnMouseDown");
		gameObject.GetComponent<Rigidbody2D> ().AddForce (Vector2.up * forceNumber);
	}

	void Start ()
	{
		destroyline = GameObject.Find("Line");
		system = GameObject.Find ("EventSystem");
	}

	void Update ()
	{
		Vector3 p = destroyline.transform.position;
		if (transform.position.y < p.y) {
			_destroy ();
		}
	}
}
