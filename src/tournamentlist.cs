/*
 * Tracks the tournament's list of race scenes and which one comes next. applylist copies the
 * inspector list to readrunlist and Start sets currentindex to 0. nextrace or getnextrace then
 * starts the first race, and raceres advances through the rest.
 */
using UnityEngine;

public class tournamentlist : MonoBehaviour {
    /// <summary>
    /// Points one past the race last started; it is -1 until a Start of this class runs.
    /// </summary>
    public static int currentindex = -1;
    public string[] runlist;
    public static string[] readrunlist;
    public void applylist() {
        readrunlist = runlist;
    }


    public static string backto;

    public static string getnextrace() {
        if (currentindex == 0) {
            // At the first race, each duck stat in currentmapdata is rewritten in place as
            // AccessData.getAttVal of its value turned into an int. Because the values are
            // overwritten, this runs once per tournament. Convert.ToInt32 rounds to the nearest
            // int with ties to even, so 2.5 gives 2 and 3.5 gives 4.
            for (int a = 0; a < tournamentducksetting.currentmapdata.Length; a++) {
                { 
                    for (int b = 0; b < tournamentducksetting.currentmapdata[a].duck.Length; b++) {
                        tournamentducksetting.currentmapdata[a].duck[b].run =AccessData.getAttVal(System.Convert.ToInt32 ( tournamentducksetting.currentmapdata[a].duck[b].run), AccessData.typeEXP.expRun);
                        tournamentducksetting.currentmapdata[a].duck[b].jump = AccessData.getAttVal(System.Convert.ToInt32( tournamentducksetting.currentmapdata[a].duck[b].jump), AccessData.typeEXP.expJump);
                        tournamentducksetting.currentmapdata[a].duck[b].swim = AccessData.getAttVal(System.Convert.ToInt32(tournamentducksetting.currentmapdata[a].duck[b].swim), AccessData.typeEXP.expSwim);
                        tournamentducksetting.currentmapdata[a].duck[b].intel = AccessData.getAttVal(System.Convert.ToInt32(tournamentducksetting.currentmapdata[a].duck[b].intel), AccessData.typeEXP.expInt);
                        tournamentducksetting.currentmapdata[a].duck[b].fly =AccessData.getAttVal(System.Convert.ToInt32 (tournamentducksetting.currentmapdata[a].duck[b].fly), AccessData.typeEXP.expFly);
                        tournamentducksetting.currentmapdata[a].duck[b].climb = AccessData.getAttVal(System.Convert.ToInt32(tournamentducksetting.currentmapdata[a].duck[b].climb), AccessData.typeEXP.expClimb);

                    }
                }
            }
        }
        // Returns the race at the old index: at 0 it returns readrunlist[0] and leaves
        // currentindex at 1.
        currentindex++;
        Debug.Log(currentindex);
        return readrunlist[currentindex - 1];
    }
    public static void nextrace() {
        Debug.Log(" nextrace ()");

        // Same stat rewrite as getnextrace; then the first race loads and the index moves to 1.
        if (currentindex == 0) {
            for (int a = 0; a < tournamentducksetting.currentmapdata.Length; a++) {
                {
                    for (int b = 0; b < tournamentducksetting.currentmapdata[a].duck.Length; b++) {
                        tournamentducksetting.currentmapdata[a].duck[b].run = AccessData.getAttVal(System.Convert.ToInt32 ( tournamentducksetting.currentmapdata[a].duck[b].run), AccessData.typeEXP.expRun);
                        tournamentducksetting.currentmapdata[a].duck[b].jump = AccessData.getAttVal(System.Convert.ToInt32 ( tournamentducksetting.currentmapdata[a].duck[b].jump), AccessData.typeEXP.expJump);
                        tournamentducksetting.currentmapdata[a].duck[b].swim =AccessData.getAttVal( System.Convert.ToInt32 (tournamentducksetting.currentmapdata[a].duck[b].swim), AccessData.typeEXP.expSwim);
                        tournamentducksetting.currentmapdata[a].duck[b].intel =AccessData.getAttVal( System.Convert.ToInt32 (tournamentducksetting.currentmapdata[a].duck[b].intel), AccessData.typeEXP.expInt);
                        tournamentducksetting.currentmapdata[a].duck[b].fly =AccessData.getAttVal( System.Convert.ToInt32 (tournamentducksetting.currentmapdata[a].duck[b].fly), AccessData.typeEXP.expFly);
                        tournamentducksetting.currentmapdata[a].duck[b].climb =AccessData.getAttVal( System.Convert.ToInt32 (tournamentducksetting.currentmapdata[a].duck[b].climb), AccessData.typeEXP.expClimb);

                    }
                }
            }
            Application.LoadLevel(readrunlist[currentindex]);
            currentindex++;
        }
        else {
            Application.LoadLevel("raceresult");

        }
    }
    void Start() {
        // Reset on each load of this scene, so a new tournament starts from the first race.
        currentindex = 0;
    }

    // Update is called once per frame
    void Update() {

    }
}
