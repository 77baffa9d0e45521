/*
 * Ends the final race. If the object named player touches this object, by collision or by trigger,
 * the reach is logged, an end flag is stored in PlayerPrefs and the Ending scene loads. If the
 * Final Boss touches it first, the lose panel is shown and time is frozen. Start creates sa and
 * logs the race start.
 */
using UnityEngine;

public class a6_ending : MonoBehaviour {
	public SceneAnalytics sa;

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject == GameObject.Find ("player"))
		{
			sa.logData = "Reach >> The Crown";
			sa.setLog ();
			PlayerPrefs.SetString ("EndSinglePlayerMode", "yes");
			Application.LoadLevel("Ending");
		}

		if(other.gameObject==GameObject.Find("Final Boss"))
		{
			GameObject losepanel = GameObject.Find ("Loose Panel").gameObject;
			// Moving the panel to its parent's origin brings it into view.
			losepanel.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0);
			// A time scale of 0 halts physics and all deltaTime-driven updates behind the panel.
			Time.timeScale=0;
		}
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		if (other.gameObject == GameObject.Find ("player"))
		{
			sa.logData = "Reach >> The Crown";
			sa.setLog ();
			PlayerPrefs.SetString ("EndSinglePlayerMode", "yes");
			Application.LoadLevel("Ending");
		}
		
		if(other.gameObject==GameObject.Find("Final Boss"))
		{
			GameObject losepanel = GameObject.Find ("Loose Panel").gameObject;
			losepanel.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0);
			Time.timeScale=0;
		}
	}

	// Use this for initialization
	void Start () {
		sa = this.gameObject.AddComponent<SceneAnalytics>();
		sa.logData = "Race Final";
		sa.setLog ();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
