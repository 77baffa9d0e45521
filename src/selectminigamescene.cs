/*
 * Builds a menu of mini-game buttons that each load a scene. Start fills two static 31-slot
 * tables, holding an availability flag and a scene name per slot. It then wires up the buttons
 * named 1 to 30 under Canvas, so button n uses slot n-1. Slots that have a scene name get a click
 * listener; the rest are moved off-screen and disabled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class selectminigamescene : MonoBehaviour {
	public static string[] minigamelist = new string[31];
	public static bool[] hasminigame = new bool[31];
	void buttonclick(string buttonName){
		// The button's name is parsed as a number and shifted to a zero-based slot, so button "6"
		// loads minigamelist[5], jumping_1. A name that is not numeric makes Convert.ToInt16
		// throw.
		Application.LoadLevel (minigamelist[Convert.ToInt16(buttonName)-1]);
	}
	// Use this for initialization
	void Start () {
		hasminigame [0] = true;
		hasminigame [1] = true;
		hasminigame [2] = true;
		hasminigame [3] = true;
		hasminigame [4] = true;
		hasminigame [5] = true;
		hasminigame [6] = true;
		hasminigame [7] = true;
		hasminigame [8] = true;
		hasminigame [9] = true;
		hasminigame [10] = true;
		hasminigame [11] = true;
		hasminigame [12] = true;
		hasminigame [13] = true;
		hasminigame [14] = true;
		hasminigame [15] = true;
		hasminigame [16] = true;
		hasminigame [17] = true;
		hasminigame [18] = true;
		hasminigame [19] = true;
		hasminigame [20] = true;
		hasminigame [21] = true;
		hasminigame [22] = true;
		hasminigame [23] = true;
		hasminigame [24] = true;
		hasminigame [25] = true;
		hasminigame [26] = true;
		hasminigame [27] = true;
		hasminigame [28] = true;
		hasminigame [29] = true;
		hasminigame [30] = true;

		minigamelist [0] = "minigamerun1";
		minigamelist [1] = "minigamerun2";
		minigamelist [2] = "minigamerun3";
		minigamelist [3] = "minigamerun4";
		minigamelist [4] = "minigamerun5";

		minigamelist [5] = "jumping_1";
		minigamelist [6] = "jump2";
		minigamelist [7] = "minigamejump3";
		minigamelist [8] = "minigamejump4";
		minigamelist [9] = "minigamejump5";

		// An empty name marks a slot with no scene. Start hides these buttons even though every
		// availability flag is true.
		minigamelist [10] = "";
		minigamelist [11] = "";
		minigamelist [12] = "";

		minigamelist [13] = "swim4";
		minigamelist [14] = "swim5";

		minigamelist [15] = "fly_1";
		minigamelist [16] = "fly_2";
		minigamelist [17] = "fly3";
		minigamelist [18] = "fly4";
		minigamelist [19] = "fly5";

		minigamelist [20] = "int_1";
		minigamelist [21] = "int_2";
		minigamelist [22] = "";
		minigamelist [23] = "";
		minigamelist [24] = "";

		minigamelist [25] = "climbing_1";
		minigamelist [26] = "";
		minigamelist [27] = "climb3";
		minigamelist [28] = "climb4";
		minigamelist [29] = "";
		minigamelist [30] = "";

		// The loop stops at 30, so slot 30 is filled but no button reads it.
		for (int i = 1; i < 31; i++) {
			GameObject buttonObject = GameObject.Find ("Canvas/" + i);
			Button button = buttonObject.GetComponent<Button> ();
			// A slot with no scene name is hidden as an unavailable one is.
			if (hasminigame[i-1] && minigamelist[i-1] != "") {
				// buttonObject is declared inside the loop body, so each listener captures its own
				// button.
				button.onClick.AddListener (() => {
					buttonclick (buttonObject.name);
				});
			}else{
				// Hidden buttons are pushed far off-screen along x, and their Button component is
				// disabled so they cannot be clicked.
				Vector2 positionhead = button.transform.position;
				positionhead.x=-10000000;
				button.transform.position = positionhead;
				button.enabled=false;
			}
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
