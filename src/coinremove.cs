/*
 * Destroys its object once its x drops ten units below the negative horzExtent.
 */
using UnityEngine;

public class coinremove : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		if(transform.position.x < -aspectset.horzExtent - 10){
			Destroy(gameObject);
		}
	}
}
