/*
 * removeMe destroys the game object this component is attached to.
 */
using UnityEngine;

public class fly5animate : MonoBehaviour {
	public void removeMe(){
		Destroy(gameObject);
	}
	void Start () {
	}
	
	void Update () {
	}
}
