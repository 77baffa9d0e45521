/*
 * Sets the static keyboard flag from the saved "useKeyboardControl" preference. On the first run
 * it picks false on Android and iPhone and true elsewhere, then stores that choice.
 */
using UnityEngine;

public class AssignControl : MonoBehaviour {
    /// <summary>
    /// Static, so other scripts read it without a reference; it is valid only after Start has run.
    /// </summary>
    public static bool keyboard = false;
	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("useKeyboardControl"))
        {
            print("No useKeyboardControl");
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                keyboard = false;
                PlayerPrefs.SetString("useKeyboardControl", "false");
            }
            else
            {
                keyboard = true;
                PlayerPrefs.SetString("useKeyboardControl", "true");
            }
        }
        else
        {
            print("Yes useKeyboardControl");
            print("get useKeyboardControl = " + PlayerPrefs.GetString("useKeyboardControl"));
            // Any stored value other than exactly "true" selects touch control.
            if(PlayerPrefs.GetString("useKeyboardControl") == "true")
            {
                print("useKeyboardControl > true");
                keyboard = true;
            }
            else
            {
                print("useKeyboardControl > false");
                keyboard = false;
            }

        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
