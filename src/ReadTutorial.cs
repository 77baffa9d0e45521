/*
 * Fills up to four text lines with one tutorial entry from an XML string table, using the keyboard
 * table when AssignControl.keyboard is set. All four lines start hidden, and a line is shown again
 * only if the entry has a line at that index. Entries with more than four lines are looped over,
 * but the extra lines are not displayed. Afterwards the second underscore-separated part of the
 * tutorial name is passed to SceneAnalytics.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadTutorial : MonoBehaviour
{

    public TextAsset xml, xml2;
    public string tutorialName;
    public GameObject line1, line2, line3, line4;
    // Use this for initialization
    void Start()
    {
        line1.SetActive(false);
        line2.SetActive(false);
        line3.SetActive(false);
        line4.SetActive(false);
        if (AssignControl.keyboard) { XMLStringTable.Read(xml2); }
        else { XMLStringTable.Read(xml); }
        XMLStringTable.LogAllID();
        
        Debug.Log("Length = " + XMLStringTable.getID(tutorialName).line.Length);
        for (int i = 0; i < XMLStringTable.getID(tutorialName).line.Length; i++)
        {
            if (i == 0)
            {
                line1.SetActive(true);
                line1.GetComponent<Text>().text = XMLStringTable.getLine(tutorialName, i);
            }
            else if (i == 1)
            {
                line2.SetActive(true);
                line2.GetComponent<Text>().text = XMLStringTable.getLine(tutorialName, i);
            }
            else if (i == 2)
            {
                line3.SetActive(true);
                line3.GetComponent<Text>().text = XMLStringTable.getLine(tutorialName, i);
            }
            else if (i == 3)
            {
                line4.SetActive(true);
                line4.GetComponent<Text>().text = XMLStringTable.getLine(tutorialName, i);
            }
        }
        // Takes the text between the first and second underscore: "tut_jump_2" gives "jump". A
        // name without an underscore makes nameParts[1] out of range.
        var nameParts = tutorialName.Split('_');
        print("analytic XXXXXX = " + nameParts[1]);
        gameObject.GetComponent<SceneAnalytics>().logData = nameParts[1];
        gameObject.GetComponent<SceneAnalytics>().setLog();

    }

    // Update is called once per frame
    void Update()
    {

    }
}
