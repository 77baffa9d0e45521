/*
 * Handles trigger contacts on an obstacle. Touching the object named player sets f5cam.dead, drops
 * the player at speed 20 and tilts it to -60 degrees. Each hit by an object named bullet triples
 * this obstacle's spin and costs one HP, then the bullet is destroyed. At zero HP the obstacle
 * also spawns eff, shrinks to nothing and falls.
 */
using UnityEngine;

public class f5hit : MonoBehaviour {
	public float HP;
	public GameObject eff;
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.name == "player"){
			f5cam.dead = true;
			other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,-20);
			Quaternion rot = other.gameObject.transform.rotation;
			Vector3 v3 = rot.eulerAngles;
			v3.z = -60;
			rot.eulerAngles = v3;
			other.gameObject.transform.rotation = rot;
			Debug.Log("Hit");
			
		}else if(other.gameObject.name == "bullet"){
			gameObject.GetComponent<Rigidbody2D>().angularVelocity = gameObject.GetComponent<Rigidbody2D>().angularVelocity * 3;
		HP -=  1;
		if(gameObject.name == "obstc6"){
			// The obstc6 branch keeps the bullet and resets HP. The bullet's x speed is reversed,
			// and the integer Random.Range(-1,1) yields -1 or 0, so its new y speed is either
			// minus its x speed or zero.
			other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2( - other.gameObject.GetComponent<Rigidbody2D>().velocity.x , Random.Range(-1,1)*other.gameObject.GetComponent<Rigidbody2D>().velocity.x);
			HP = 200;
		}
		else if(HP <= 0){
		Destroy(other.gameObject);
		GameObject g = GameObject.Instantiate(eff);
		g.transform.position = gameObject.transform.position;
		gameObject.transform.localScale = Vector3.zero;
		gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,-10);
		}else{
		Destroy(other.gameObject);}
		
		}
 }
}
