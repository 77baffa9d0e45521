/*
 * Food pickup. When a collider whose Fly_1_Properties type is "player" enters, it boosts
 * DuckMaster through addSpeed with this item's speed and removes itself; it also removes itself
 * once below the overbox under Main Camera. Each removal calls reduceCountFood, so
 * Fly_1_GameSystem spawns a replacement.
 */
using UnityEngine;

public class Fly_1_Food : MonoBehaviour {
	private Vector3 removePos;
	private Vector3 myPos;
	private GameObject system;
	private GameObject lineRemove;
	private GameObject duck;

	public float speed;

	void OnTriggerEnter2D(Collider2D other){

		string otherType = other.gameObject.GetComponent<Fly_1_Properties>().type;
		if(otherType=="player"){
			duck.GetComponent<Fly_1_Contro>().addSpeed(speed);
			_destroy();
		}
	}

	private void _destroy(){
		system.GetComponent<Fly_1_GameSystem>().reduceCountFood();
		Destroy(this.gameObject);
	}

	void Start () {
		system = GameObject.Find("EventSystem");
		lineRemove = GameObject.Find("Main Camera/overbox");
		duck = GameObject.Find("DuckMaster");
	}
	
	void Update () {
		removePos = lineRemove.transform.position;
		myPos = transform.position;

		if(myPos.y < removePos.y){
			_destroy();
		}
	}
}
