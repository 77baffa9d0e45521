/*
 * Destroys its object once its x exceeds horzExtent plus ten units.
 */
using UnityEngine;

public class f5bullet : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
		if(transform.position.x > aspectset.horzExtent + 10){
			Destroy(gameObject);
		}
	}
}
