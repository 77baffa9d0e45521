using UnityEngine;

public class SceneAnalytics : MonoBehaviour {

    GameObject analyObj;

    public string logData;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Forwards logData to the object named "analytics" in the scene; when none exists, the log is
    /// dropped with a console message.
    /// </summary>
    public void setLog() {
        analyObj = GameObject.Find("analytics");
        if(analyObj != null){
            // Assumes the found object carries a DuckAnalytics component.
            analyObj.GetComponent<DuckAnalytics>().sceneLog(logData);
        }
        else {
            print("can't find analytic object");
        }
    }
}
