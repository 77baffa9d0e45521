/*
 * At start, launches its body with velocity v and a spin of 100. It destroys itself once its x
 * drops ten units below -horzExtent.
 */
using UnityEngine;

public class f5obst : MonoBehaviour {
	public Rigidbody2D rg;
	public Vector3 v= new Vector3(0,0,0);
	public float HP = 1f;
	public float minSpeed = 1f;
	public float maxSpeed = 4f;
	void Start () {
		rg = GetComponent<Rigidbody2D>();
		rg.velocity = v;
		rg.angularVelocity = 100;
	}
	
	void Update () {
		if(transform.position.x < -aspectset.horzExtent - 10){
			Destroy(gameObject);
		}
	}
}
