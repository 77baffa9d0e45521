/*
 * Drives the settings screen. The sound effects, music and keyboard toggles live in static flags
 * and are mirrored to PlayerPrefs as "true" or "false". The screen also offers a full save wipe
 * and an okay button that returns to the main menu or to backScene. Each frame, Update brings
 * three check marks in line with those flags. l and r append to a press sequence, and two exact
 * sequences raise expmul and open the map, or set EndSinglePlayerMode and facebookdata.
 */
using UnityEngine;
using UnityEngine.UI;

public class setting_control : MonoBehaviour
{
    public GameObject checking1, checking2, checking3, kb_text;
    public static string backScene;
    public static bool sound_effects;
    public static bool sound_music;
    private bool clearSave, mobileSystem;
    
    public static bool openmap = false;
    public static bool facebookdata = false;

    /// <summary>
    /// Starts at 1 and becomes 50 after the first l/r sequence. Nothing here lowers it again.
    /// </summary>
    public static float expmul = 1;
    public string lr = "";
    /// <summary>
    /// Only l compares the sequence, and both targets end in l. lr keeps growing and only Start
    /// clears it, so one wrong press blocks a match until the screen opens again.
    /// </summary>
    public void l()
    {
        lr = lr + "l";
        if (lr == "lllrrrlrlrrrrlll")
        {
            GameObject.Find("Developer mode Activation").transform.localScale = new Vector3(1, 1, 1);
            expmul = 50;
            openmap = true;
        }
        if (lr == "rrrlllrrrlllrlrl")
        {
            GameObject.Find("Developer mode Activation").transform.localScale = new Vector3(1, 1, 1);
            PlayerPrefs.SetString("EndSinglePlayerMode", "yes");
            facebookdata = true;

        }
    }
    public void r()
    {
        lr = lr + "r";
    }
    /// <summary>
    /// Sets only the panel's anchored y. After a save wipe it is 1000.
    /// </summary>
    public void showdialog(float y)
    {
        GameObject dialog = GameObject.Find("Comfirmation Panel");
        Vector2 temp = dialog.GetComponent<RectTransform>().anchoredPosition;
        temp.y = y;
        dialog.GetComponent<RectTransform>().anchoredPosition = temp;
    }
    public void onClick(string id)
    {
        if (id == "sound effects")
        {
            if (sound_effects == false)
            {
                sound_effects = true;
                PlayerPrefs.SetString("setting_sound_effects", "true");
            }
            else
            {
                sound_effects = false;
                PlayerPrefs.SetString("setting_sound_effects", "false");
            }
        }
        else if (id == "sound music")
        {
            if (sound_music == false)
            {
                sound_music = true;
                PlayerPrefs.SetString("setting_sound_music", "true");
            }
            else
            {
                sound_music = false;
                PlayerPrefs.SetString("setting_sound_music", "false");
            }
        }
        else if (id == "keyboard control")
        {
            // On Android and iOS this toggle is ignored, and Start dims its label to show that.
            if (mobileSystem) { return; }
            if (AssignControl.keyboard == false)
            {
                AssignControl.keyboard = true;
                PlayerPrefs.SetString("useKeyboardControl", "true");
            }
            else
            {
                AssignControl.keyboard = false;
                PlayerPrefs.SetString("useKeyboardControl", "false");
            }
        }
        else if (id == "delete save")
        {
            // Loads duck data first so hasIndexSave sees the stored slots, then deletes slots 5
            // down to 0. After that, DeleteAll also removes the settings and the
            // EndSinglePlayerMode flag.
            DuckCreator.loadData();
            for (int i = 5; i > -1; i--)
            {
                if (DuckCreator.hasIndexSave(i))
                {
                    DuckCreator.deleteDuckData(i);
                }
            }
            // Makes okay go to the main menu instead of backScene.
            clearSave = true;
            PlayerPrefs.DeleteAll();
            showdialog(1000);
        }
        else if (id == "okay")
        {
            if (clearSave)
            {
                Application.LoadLevel("UI Main Menu");
            }
            else
            {
                LoadingScene.show();
                // backScene is static and is not assigned in this class, so the scene that opened
                // settings has to set it.
                Application.LoadLevel(backScene);
            }
        }
    }
    /// <summary>
    /// Static, so it can run without this screen. A missing key is written as "true", and any
    /// stored value other than "false" counts as on.
    /// </summary>
    public static void loadSetting()
    {
        if (!PlayerPrefs.HasKey("setting_sound_effects"))
        {
            PlayerPrefs.SetString("setting_sound_effects", "true");
            sound_effects = true;
        }
        else if (PlayerPrefs.GetString("setting_sound_effects") == "false")
        {
            sound_effects = false;
        }
        else
        {
            sound_effects = true;
        }

        if (!PlayerPrefs.HasKey("setting_sound_music"))
        {
            PlayerPrefs.SetString("setting_sound_music", "true");
            sound_music = true;
        }
        else if (PlayerPrefs.GetString("setting_sound_music") == "false")
        {
            sound_music = false;
        }
        else
        {
            sound_music = true;
        }
    }
    void Start()
    {
        lr = "";
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        { mobileSystem = true; }
        else { mobileSystem = false; }
        clearSave = false;
        // Reloads the flags from PlayerPrefs each time the screen opens.
        loadSetting();
        if (mobileSystem) { kb_text.GetComponent<Text>().color = new Color(1, 1, 1, 0.3f); }
    }

    /// <summary>
    /// Each flag is compared with its mark first, so SetActive runs only when the two disagree.
    /// </summary>
    void Update()
    {
        if (!sound_effects && checking1.activeSelf)
        {
            checking1.SetActive(false);
        }
        else if (sound_effects && !checking1.activeSelf)
        {
            checking1.SetActive(true);
        }

        if (!sound_music && checking2.activeSelf)
        {
            checking2.SetActive(false);
        }
        else if (sound_music && !checking2.activeSelf)
        {
            checking2.SetActive(true);
        }

        if (!AssignControl.keyboard && checking3.activeSelf)
        {
            checking3.SetActive(false);
        }
        else if (AssignControl.keyboard && !checking3.activeSelf)
        {
            checking3.SetActive(true);
        }
    }
}
