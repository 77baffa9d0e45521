using UnityEngine;

/// <summary>
/// Reloads the final area when the player reaches this trigger.
/// </summary>
public class area6_endhit : MonoBehaviour {


	void OnTriggerEnter2D(Collider2D other)    //collider is trigger;;;  
	{
		if(other.gameObject==GameObject.Find ("player"))
		{
			Debug.Log("Finish");
			Application.LoadLevel("area_6_final");
		}
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
