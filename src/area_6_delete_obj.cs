using UnityEngine;

/// <summary>
/// Removes spawned falling hazards, which area_6_point names "killplayer", when they enter this
/// trigger.
/// </summary>
public class area_6_delete_obj : MonoBehaviour {


	void OnTriggerEnter2D(Collider2D other)    //collider is trigger;;;  
	{
		if(other.gameObject.transform.name=="killplayer")
		{
			Destroy(other.gameObject);
		}
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
