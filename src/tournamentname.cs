/*
 * Shows the three chosen ducks on the naming screen by passing each one's stored duck index minus
 * one, as a string, with a value of 0.5 to the sprite component on d1, d2 and d3.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class tournamentname : MonoBehaviour {

    // Use this for initialization
    void Start() {
        Debug.Log("________________________________");
        GameObject.Find("d1").GetComponent<DuckSpriteManagement>().spriteRefresh("" + (TournamentDuckImageMove.duckindex[0] - 1), 0.5f);
        GameObject.Find("d2").GetComponent<DuckSpriteManagement>().spriteRefresh("" + (TournamentDuckImageMove.duckindex[1] - 1), 0.5f);
        GameObject.Find("d3").GetComponent<DuckSpriteManagement>().spriteRefresh("" + (TournamentDuckImageMove.duckindex[2] - 1), 0.5f);
    }

    // Update is called once per frame
    void Update() {

    }
}
