using UnityEngine;

/// <summary>
/// Remembers the last checkpoint the player touched, so a hazard can send the player back to it.
/// </summary>
public class a6fcheckpoint : MonoBehaviour {
	public static GameObject checkpoint;

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject == GameObject.Find ("player"))
		{
			Debug.Log("checkpoint");
			checkpoint = this.gameObject;

			// Reads the thirteenth character of the name, so every checkpoint name needs at least
			// 13 characters.
			Debug.Log("Reach >> Check Point"+this.gameObject.name[12]);
			SceneAnalytics[] CPanalytics=this.gameObject.GetComponents<SceneAnalytics>();


			// The reach is logged only on the first touch, through the analytics component added
			// for it; one the checkpoint already carries keeps its own data.
			if(!System.Array.Exists(CPanalytics, a => a.logData == "Reach >> Check Point "+this.gameObject.name[12]))
			{
				SceneAnalytics cpthis=this.gameObject.AddComponent<SceneAnalytics>();
				cpthis.logData = "Reach >> Check Point "+this.gameObject.name[12];
				cpthis.setLog ();
			}
		}

	}

	void OnTriggerEnter2D(Collider2D other)    //collider is trigger;;;  
	{		
		if (other.gameObject == GameObject.Find ("player")) {
			Debug.Log("checkpoint");
			checkpoint = this.gameObject;
			
			Debug.Log("Reach >> Check Point"+this.gameObject.name[12]);
			SceneAnalytics[] CPanalytics=this.gameObject.GetComponents<SceneAnalytics>();
			
			
			if(!System.Array.Exists(CPanalytics, a => a.logData == "Reach >> Check Point "+this.gameObject.name[12]))
			{
				SceneAnalytics cpthis=this.gameObject.AddComponent<SceneAnalytics>();
				cpthis.logData = "Reach >> Check Point "+this.gameObject.name[12];
				cpthis.setLog ();
			}
		}
		
	}


	// Use this for initialization
	void Start () {
		// Every checkpoint clears the shared field when it starts, so it stays null until one is
		// touched.
		checkpoint = null;
	}
	
	void Update () {
	}
}
