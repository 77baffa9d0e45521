// Stand-in for the analytics service behind the game's DuckAnalytics: the events go to the log.
using UnityEngine;

/// <summary>
/// Analytics on the "analytics" object; the events go to the log.
/// </summary>
public class DuckAnalytics : MonoBehaviour {

	public void sceneLog (string logData) {
		Debug.Log("Analytics: scene " + logData);
	}
}
