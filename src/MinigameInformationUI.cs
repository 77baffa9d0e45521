/*
 * Shows a minigame's score and coin counts in a top or a bottom group chosen by UIPosition, and
 * moves the other group off screen. Score, coin and multiplier are public statics, so other code
 * can change them without a reference to this component. Each frame the shown score is score times
 * TownUI.sexpmultipier, floored. Time stays paused from Start until the tutorial panel is closed
 * by button or Return.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigameInformationUI : MonoBehaviour
{
    public enum UItype { UI_top, UI_bottom }
    public UItype UIPosition;
    public static float score, coin, multiplier;
    public GameObject scoreNumberTop, scoreNumberBottom, coinNumberTop, coinNumberBottom;
    public GameObject topGroup, bottomGroup;
    private Text scoreNumText_top, scoreNumText_bottom, coinNumText_top, coinNumText_bottom;
    private GameObject tutorialPanel;

    /// <summary>
    /// Floors score times multiplier: 7.5 with a multiplier of 2 gives 15. Update copies multiplier
    /// from TownUI each frame, so this uses the latest copy.
    /// </summary>
    public static float getExp(float _score)
    {
        return Mathf.Floor(((_score) * multiplier));
    }
    public void onClick(string id){
        if (id == "closeTutorial"){
            tutorialPanel.SetActive(false);
            Time.timeScale = 1;
        }
    }
    // Use this for initialization
    void Start()
    {
        score = 0;
        coin = 0;
        scoreNumText_top = scoreNumberTop.GetComponent<Text>();
        scoreNumText_bottom = scoreNumberBottom.GetComponent<Text>();
        coinNumText_top = coinNumberTop.GetComponent<Text>();
        coinNumText_bottom = coinNumberBottom.GetComponent<Text>();
        // Finds a child named "protect touch" by path under this object. Closing the tutorial
        // needs that child to exist.
        tutorialPanel = GameObject.Find(gameObject.name+"/protect touch");
        if (UIPosition.ToString() == "UI_top")
        {
            Vector3 temp = bottomGroup.transform.position;
            temp.y = -500;
            bottomGroup.transform.position = temp;
        }
        else if (UIPosition.ToString() == "UI_bottom")
        {
            Vector3 temp = topGroup.transform.position;
            temp.y = -500;
            topGroup.transform.position = temp;
        }
        // Time-scaled updates stay frozen until onClick("closeTutorial") sets the scale back to 1.
        Time.timeScale = 0;
    }

    // Update is called once per frame
    void Update()
    {
        multiplier = TownUI.sexpmultipier;

        scoreNumText_top.text = "" + Mathf.Floor(score * multiplier);
        scoreNumText_bottom.text = "" + Mathf.Floor(score * multiplier);
        coinNumText_top.text = "" + Mathf.Floor(coin);
        coinNumText_bottom.text = "" + Mathf.Floor(coin);
        if (Input.GetKeyDown(KeyCode.Return)){
            onClick("closeTutorial");
        }
    }
}
