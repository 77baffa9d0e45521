/*
 * Spawns a copy of masterObject here after each random interval between timeloop.x and timeloop.y
 * seconds. Each copy gets a Rigidbody2D with the given gravity and start velocity, and a circle
 * collider that is a trigger if isTrigger is set.
 */
using UnityEngine;

public class area_6_point : MonoBehaviour {

	public GameObject masterObject;
	public bool isTrigger=false;
	public Vector2 timeloop = new Vector2(1,1);
	public float gravity=1;
	public Vector2 startspeed=new Vector2(0,0);
	private float timecount=0;
	// Use this for initialization
	void Start () {
		// The first spawn also waits a random interval.
		timecount = Random.Range(timeloop.x,timeloop.y);
	}
	
	// Update is called once per frame
	void Update () {

		timecount-=Time.deltaTime;
		if(timecount<0)
		{
			timecount = Random.Range(timeloop.x,timeloop.y);
			GameObject hazard = Instantiate(masterObject);
			hazard.transform.position=this.transform.position;
			// area_6_delete_obj destroys objects with this name when they enter it.
			hazard.transform.name="killplayer";

			Rigidbody2D rb =hazard.AddComponent<Rigidbody2D>();
			CircleCollider2D col =hazard.AddComponent<CircleCollider2D>();
			rb.gravityScale=gravity;
			col.isTrigger=isTrigger;
			rb.velocity=startspeed;
		}
	}
}
