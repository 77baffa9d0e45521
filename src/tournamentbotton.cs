/*
 * Sets up the team naming screen: builds a list of name endings, suggests a random name and starts
 * the tournament when the player confirms. The chosen name is kept in the static currentteam for
 * later scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tournamentbotton : MonoBehaviour {

    public static string currentteam = "No Name(Your Team)";
    public static string[] name = { "Yellow", "Mighty", "Mega", "Giant", "Soaring", "Crazy", "Wild", "Ultimate", "Tenacious", "Blue", "Black", "Fighting", "Amazing", "Devastating", "Blazing", "Soaring", "Killer", "Donald", "Green", "Levitating", "Bruising", "Radioactive", "Wicked", "Loonie", "Hungry", "Gold", "Courageous", "Orange", "Brave", "Strong" };

    public static string backto;

    public void backtown() {
        Application.LoadLevel(backto);
    }
    public void teamname() {
        Application.LoadLevel("tournamentname");
    }
    /// <summary>
    /// Rebuilt in Start each time this scene loads, so a removal lasts only for the scene.
    /// </summary>
    public static System.Collections.ArrayList namelist;
    public int remove;
    public void randomname() {
        try {
            Debug.Log("team name");
            GameObject gob = GameObject.Find("teamname");
            InputField inputF = gob.GetComponent<InputField>();
            // Random.Range with ints excludes the upper bound, so any list slot can be picked; the
            // slot is kept in remove for startrace.
            remove = Random.Range(0, namelist.Count);
            inputF.text = name[Random.Range(0, name.Length)] + " " + namelist[remove];
            currentteam = inputF.text;
        }
        catch {

        }
    }
    public void startrace() {
        GameObject gob = GameObject.Find("teamname");
        InputField inputF = gob.GetComponent<InputField>();
        // The field's text is taken, so a name typed by the player replaces the suggestion.
        currentteam = inputF.text;
        namelist.RemoveAt(remove);
        tournamentlist.nextrace();
    }

    // Use this for initialization
    void Start() {
        namelist = new System.Collections.ArrayList();
        string[] postfix = { "Ducks", "Crushers", "Renegades", "Quackers", "Nationals", "Spartans", "Titans", "Chargers", "Cyclones", "Suns", "Argonauts", "Destroyers", "Thunder", "Heat", "Lightning", "Hurricanes", "Crusaders", "Pirates", "Leafs", "Giants", "Flyers", "Mallards", "Galaxy", "Stars", "Cowboys", "Predators", "Chiefs", "Avalanche" };
        for (int i = 0; i < postfix.Length; i++) {
            Debug.Log(postfix[i]);
            namelist.Add(postfix[i]);
        }
        Debug.Log("rand:" + namelist.Count);
        randomname();

    }

    // Update is called once per frame
    void Update() {

    }
}
