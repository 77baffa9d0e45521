/*
 * Holds per-map duck stats set in the inspector and publishes them, with the friend-duck flag, to
 * statics that the race scenes read.
 */
using UnityEngine;

public class tournamentducksetting : MonoBehaviour {

    [System.Serializable]
    public class duckparam {
        public float run = 1f;
        public float swim = 1f;
        public float climb = 1f;
        public float fly = 1f;
        public float jump = 1f;
        public float intel = 1f;
        public float en = 100;
    }
    
    [System.Serializable]
    public class mapparam {
        public duckparam[] duck = new duckparam[6];
    }
    public static mapparam[] currentmapdata;
    public mapparam[] map = new mapparam[3];

    /// <summary>
    /// Rank of the player team in each of three races; 6 means no result yet and shows "-" on the
    /// results screen.
    /// </summary>
    public static int[] teamrank = new int[3];


    public bool friendduck = false;
    public static bool sfriendduck = false;
    public void applydata() {
        currentmapdata = map;
        sfriendduck = friendduck;
    }

    void Start() {
        teamrank[0] = 6;
        teamrank[1] = 6;
        teamrank[2] = 6;
    }
	
    // Update is called once per frame
    void Update() {
	
	}
}
