using UnityEngine;

public class townWaitFood : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Matches the player by tag, but no action is taken on contact.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag=="Player"){
		}
	}
}
