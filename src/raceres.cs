/*
 * Runs the results screen after each tournament race and moves play on. Start reads the player
 * team's rank for the race just run from tournamentducksetting.teamrank and shows it. On a win it
 * pays carried gold, marks the quest and grants the quest's items and coins; it then parks the
 * racers' ducks under the result cameras. The static town, index and boss fields are set before
 * this scene loads and decide which quest is marked and where conclick goes when the tournament
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
using UnityEngine.SocialPlatforms;
using SimpleJSON;
using Facebook.Unity;

public class raceres : MonoBehaviour {
    public GameObject winsound;
    public GameObject losesound;
    /// <summary>
    /// Marks a boss race; Start turns it into a change of town and then clears it, so it holds for
    /// one result only.
    /// </summary>
    public static bool boss = false;
    public static string town = "town1";
    public static string index = "1";
    /// <summary>
    /// Key granted by this win, "1" to "3", or "-1" when none was granted; Start resets it before
    /// anything else.
    /// </summary>
    public static string presentkey = "-1";
    /// <summary>
    /// currentindex already points past the race just shown. With three races and currentindex 1,
    /// it loads readrunlist[1] and moves to 2. At 3 it goes back to 0 and shows the tournament
    /// result, or returns to town when the list holds one race.
    /// </summary>
    public void conclick() {
        if (tournamentlist.currentindex < tournamentlist.readrunlist.Length) {
            Application.LoadLevel(tournamentlist.readrunlist[tournamentlist.currentindex]);
            tournamentlist.currentindex++;
        }
        else {
            tournamentlist.currentindex = 0;
            if (tournamentlist.readrunlist.Length != 1) {
                Application.LoadLevel("tournamentresult");

            }
            else {
                Application.LoadLevel(town);

            }
        }
    }

    void Start() {


        // Both tables are read by rank 1 to 5. Slot 0 is never used, and slot 6 matches the
        // default rank 6 written by tournamentducksetting.Start, so an unset rank shows "-".
        string[] postfix ={ "UNUSE","1ST", "2ND", "3RD", "4TH","5TH","-"};
        string[] resultText ={"UNUSE","WOO! YOU WON THE RACE!", "2ND PLACE, NOT BAD AT ALL", "3RD PLACE - TOO BAD!", "4th PLACE, EH OH...", "5th PLACE,.....", "-" };
        Debug.Log("your rank" + tournamentducksetting.teamrank[tournamentlist.currentindex - 1]);
        // currentindex was raised when the race loaded, so after the first race teamrank[0] is
        // read.
        GameObject.Find("Text Position").GetComponent<Text>().text = postfix[tournamentducksetting.teamrank[tournamentlist.currentindex - 1]];
        GameObject.Find("Text Result").GetComponent<Text>().text = resultText[tournamentducksetting.teamrank[tournamentlist.currentindex - 1]];
        presentkey = "-1";
        if (postfix[tournamentducksetting.teamrank[tournamentlist.currentindex - 1]] == "1ST") {

            PlayerPrefs.SetString("Everwin", "true");
            Instantiate(winsound);

            // Zeroed once paid, so a later result does not pay it again.
            if (onlineselectfriendCtrl.gold > 0) {
                GameObject.Find("Im Coin").transform.Find("Text").gameObject.GetComponent<Text>().text =""+ onlineselectfriendCtrl.gold;
                CoinSystem.coinInPocket += onlineselectfriendCtrl.gold;
                CoinSystem.deposit2();
                onlineselectfriendCtrl.gold = 0;
            }
            if (index != "-1") {
                PlayerPrefs.SetString(town + "Quest" + index, "pass");
                // Each key or ticket entry is granted only the first time; one the save already
                // holds gives nothing. Any other entry is read as a coin amount.
                bool repeatClear = PlayerPrefs.HasKey(town + "QuestC" + index), flatPaid = false;
                for (int x = 0; x < itemlist.items.Length; x++) {
                    if (itemlist.items[x] == "key1" && !PlayerPrefs.HasKey("key1")) {
                        PlayerPrefs.SetString("key1", "ok");
                        presentkey = "1";
                    }
                    else if (itemlist.items[x] == "key2" && !PlayerPrefs.HasKey("key2")) {
                        PlayerPrefs.SetString("key2", "ok");
                        presentkey = "2";
                    }
                    else if (itemlist.items[x] == "key3" && !PlayerPrefs.HasKey("key3")) {
                        PlayerPrefs.SetString("key3", "ok");
                        presentkey = "3";
                    }
                    else if (itemlist.items[x] == "ticket1" && !PlayerPrefs.HasKey("ticket1")) {
                        PlayerPrefs.SetString("ticket1", "ok");
                    }
                    else if (itemlist.items[x] == "ticket2" && !PlayerPrefs.HasKey("ticket2")) {
                        PlayerPrefs.SetString("ticket2", "ok");
                    }
                    else if (itemlist.items[x] == "ticket3" && !PlayerPrefs.HasKey("ticket3")) {
                        PlayerPrefs.SetString("ticket3", "ok");
                    }
                    else if (itemlist.items[x] == "ticket4" && !PlayerPrefs.HasKey("ticket4")) {
                        PlayerPrefs.SetString("ticket4", "ok");
                    }
                    else if (itemlist.items[x] == "ticket5" && !PlayerPrefs.HasKey("ticket5")) {
                        PlayerPrefs.SetString("ticket5", "ok");
                    }
                    else if (itemlist.items[x] == "ticket6" && !PlayerPrefs.HasKey("ticket6")) {
                        PlayerPrefs.SetString("ticket6", "ok");
                    }
                    else if (PlayerPrefs.HasKey(itemlist.items[x])) {
                    }
                    else {
                        try {
                            // The first clear of this quest pays every amount listed. Every later
                            // clear pays a flat 60 instead, once.
                            if (!repeatClear) {
                                // The label shows only the last amount written, while the pocket
                                // gets every one: entries "50" and "20" add 70 but the label reads
                                // 20.
                                GameObject.Find("Im Coin").transform.Find("Text").gameObject.GetComponent<Text>().text = itemlist.items[x];
                                CoinSystem.coinInPocket += int.Parse(itemlist.items[x]);
                                CoinSystem.deposit2();
                                PlayerPrefs.SetString(town + "QuestC" + index, "ok");
                            }
                            else if (!flatPaid) {
                                GameObject.Find("Im Coin").transform.Find("Text").gameObject.GetComponent<Text>().text = "60";
                                CoinSystem.coinInPocket += 60;
                                CoinSystem.deposit2();
                                flatPaid = true;

                            }
                        }
                        catch (FormatException) {

                        }
                    }
                }
            }
            // After a boss race, conclick and the race buttons lead to this scene instead of the
            // town.
            if (boss) {
                town = "cutScene_area502_1";
            }
        }
        else {
            Instantiate(losesound);
            PlayerPrefs.SetString("tutolose", "true");
            if (boss) {
                town = "town5";
            }
        }

        // Each racer's duck is moved under "Camera (i)", set to unit scale one unit in front and
        // set standing. The cameras are spread down the y axis, at 0, -100, -200, so they stay
        // apart; a camera with no duck is sent far away.
        for (int i = 0; i < RunChecker.ducllist.Length; i++) {
            Debug.Log("dlc : " + RunChecker.ducllist[i]);
            if (RunChecker.ducllist[i] != null) {
                RunChecker.ducllist[i].transform.parent = GameObject.Find("Camera (" + i + ")").transform;
                RunChecker.ducllist[i].transform.localScale = new Vector3(1f, 1f, 1f);
                RunChecker.ducllist[i].transform.localPosition = new Vector3(0, 0, 1f);
                GameObject.Find("Camera (" + i + ")").transform.position = new Vector3(-100f, -100 * i, 0);
                DuckSpriteAnimationControl.setPlay(RunChecker.ducllist[i], DuckSpriteAnimationControl.ActingList.stand);
            }
            else {
                GameObject.Find("Camera (" + i + ")").transform.position = new Vector3(-10000, -10000, 0);
            }

        }
        boss = false;

    }
    void Update() {

    }
}
