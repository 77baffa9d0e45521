/*
 * Handles the in-race buttons: a one-way speed boost, the out-of-energy and quit panels, and the
 * return to raceres.town, pausing and resuming through Time.timeScale.
 */
using UnityEngine;

public class raceui : MonoBehaviour {
    /// <summary>
    /// Race speed factor, 1 normally and 1000 once boosted; it is static, so Start resets it for
    /// each race.
    /// </summary>
    public static float racespeedup = 1;

    public void pndown() {
        // The boost fires once per race and not before RunChecker.delaystart has run down.
        if (racespeedup == 1) {

            if (RunChecker.delaystart > 0) {
                return;
            }


            racespeedup = 1000;
            GameObject existing = GameObject.Find("boost");
            // The effect is named "boost" so that a second press finds it and makes no copy.
            if (existing != null) {
                return;
            }
            GameObject boostPrefab = (GameObject)Resources.Load("tounament prf/vfx_boost");
            GameObject boost = (GameObject)Instantiate(boostPrefab);
            boost.name = "boost";
            boost.transform.localScale = boost.transform.localScale * 0.5f;

            Quaternion rotation = boost.transform.rotation;
            Vector3 e = rotation.eulerAngles;
            e.z = 0;
            rotation.eulerAngles = e;
            boost.transform.rotation = rotation;
            Debug.Log("down");
        }
    }
    public void ok() {
        Time.timeScale = 1;
        GameObject p = GameObject.Find("Out of Energy Panel");
        Destroy(p);
        Application.LoadLevel(raceres.town);
    }
    public void townClick() {
        Debug.Log("TownClick");

        GameObject comfi = transform.Find("Quit Comfirmation Panel").gameObject;
        comfi.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
        // Time.timeScale is global and survives scene loads, so every path out of this pause sets
        // it back to 1.
        Time.timeScale = 0;

    }

    public void cancelClick() {
        Debug.Log("cancelClick");

        Time.timeScale = 1;
        GameObject comfi = transform.Find("Quit Comfirmation Panel").gameObject;
        comfi.GetComponent<RectTransform>().localPosition = new Vector3(0, -800, 0);
    }

    public void quitClick() {
        Time.timeScale = 1;
        Application.LoadLevel(raceres.town);
    }


    // Use this for initialization
    void Start() {
        racespeedup = 1;
    }

    // Update is called once per frame
    void Update() {

    }
}
