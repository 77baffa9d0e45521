/*
 * Waits 0.1 seconds, then sets up a boss tournament race: it fills the shared scene routing and
 * race result statics from the tournamentlist, tournamentducksetting and itemlist components on
 * this object, then loads duck selection.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class extrarace : MonoBehaviour
{
    // Use this for initialization

    private float countdown = 0.1f;
    void Start()
    {
        countdown = 0.1f;
    }

    // Update is called once per time
    void Update()
    {
        countdown -= Time.deltaTime;
        if (countdown < 0)
        {

            ScrollByPointer.comefromtown = true;
            DuckManagement.selectSaveIndex = "99";
            DuckManagement.backScene = "town5";
            // applylist and applydata run before the run list and next race are read below.
            gameObject.GetComponent<tournamentlist>().applylist();
            gameObject.GetComponent<tournamentducksetting>().applydata();
            Debug.Log(tournamentlist.readrunlist.Length);
            DuckManagement.nextScene = tournamentlist.getnextrace();
            DuckManagement.sceneEvent = DuckManagement.eventList.select_duck;

            // Recorded so the race flow can return here, such as through DialogNPCRead.back.
            raceres.town = SceneManager.GetActiveScene().name;
            string index = gameObject.GetComponent<tournamentlist>().runlist[0];
            // Keeps only the last character of the first run list entry, so "race3" becomes "3".
            index = index[index.Length - 1] + "";
            raceres.index = index;
            raceres.boss = true;
            itemlist.items = gameObject.GetComponent<itemlist>().item;
            SceneManager.LoadScene("UI Duck Select");
        }
    }
}
