/*
 * Sets swim on the PlayerClass of a Player-tagged collider that enters the water and clears it on
 * exit. Entering sets the Rigidbody2D gravity scale to gravityenter and leaving sets it to
 * gravityexit; both default to 2.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour {
	
	
	public float gravityenter=2;
	public float gravityexit=2;

	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if (other.tag == "Player") 
		{
			PlayerClass pc = other.gameObject.GetComponent<PlayerClass>();
			Debug.Log(pc.playername+" swim");
			pc.swim=true;
			other.gameObject.GetComponent<Rigidbody2D>().gravityScale=gravityenter;
		}
	}

	void OnTriggerExit2D(Collider2D other) 
	{
		if (other.tag == "Player") 
		{
			PlayerClass pc = other.gameObject.GetComponent<PlayerClass>();
			Debug.Log(pc.playername+" notswim");
			pc.swim=false;
			other.gameObject.GetComponent<Rigidbody2D>().gravityScale=gravityexit;
		}
	}
}
