/*
 * Destroys its object once it sits ten units left of camera x minus horzExtent.
 */
using UnityEngine;

public class coinremove2 : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		if(transform.position.x < Camera.main.transform.position.x - aspectset.horzExtent - 10){
			Destroy(gameObject);
		}
	}
}
