/*
 * Runs a dialog scene: on start it loads an XML string table, puts the first line for the
 * configured tag in the "xmltext" label, and works out an NPC number from two digits in the tag.
 * While the Facebook data flag is set, every frame replaces that label with a Facebook status
 * readout.
 */
using UnityEngine;

public class DialogNPCReadFB : MonoBehaviour
{
    public TextAsset xmlfile;
    public string xmltag = string.Empty;
    public string connect = string.Empty;
    public string ready = string.Empty;

    void Start()
    {
        XMLStringTable.Read(xmlfile);
        UnityEngine.UI.Text label = GameObject.Find("xmltext").GetComponent<UnityEngine.UI.Text>();
        label.text = XMLStringTable.getLine(xmltag, 0);
        // The tag needs digits at index 4 and 9. For example, 2 and 3 give (2-1)*3+(3-1)+1 = 6. A
        // shorter tag or a non-digit there throws.
        int npcid = (int.Parse(xmltag[4] + string.Empty) - 1) * 3 + (int.Parse(xmltag[9] + string.Empty) - 1) + 1;
        Debug.Log(npcid);
        GameObject npc = GameObject.Find("NPC");
    }


    public void back()
    {
        Application.LoadLevel(raceres.town);
    }

    public void go()
    {
        Application.LoadLevel("UI Duck Select");
    }

    void Update()
    {
        if (setting_control.facebookdata == true)
        {
            try
            {
                // If a found object has been destroyed, this throws a MissingReferenceException.
                // It is logged below, and the next frame tries again.
                int id = GameObject.Find("FaceBookCanvas").GetComponent<MadFaceBook>().status;
                GameObject.Find("xmltext").GetComponent<UnityEngine.UI.Text>().text = 
                    "current status:[" + id + "] \r\n"
                    + GameObject.Find("Content").transform.Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text;
            }
            catch(MissingReferenceException e)
            {
                Debug.LogWarning (e.ToString ());
            }
        }
    }
}
