/*
 * Drives a rewarded-video test panel. It requests an ad on start and shows the show button only
 * while CheckAdsFill returns 1. Clicking "get" adds whatever withdraw returns to the displayed
 * reward total.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleSQL;
public class Talvenor_testcode : MonoBehaviour {
	public GameObject text;
	public GameObject text2;
	public GameObject buttonShow;
	int reward = 0;
	int count = 0;

	// Use this for initialization
	void Start () {
		GetComponent<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();
		count = 0;
    }
	// Update is called once per frame
	void Update () {
		if(GoogleMobileAdsDemoScript.CheckAdsFill()==1){
			buttonShow.SetActive(true);
		}
		else{
			buttonShow.SetActive(false);
		}
		text2.GetComponent<Text>().text = "Reward = " + reward;
    }

	/// <summary>
	/// Button ids other than "show", "request" and "get" are ignored.
	/// </summary>
	public void Clicked(string id)
	{
		if (id == "show")
			GetComponent<GoogleMobileAdsDemoScript>().ShowRewardBasedVideo();
		else if (id == "request")
			GetComponent<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();
		else if (id == "get") { reward += GoogleMobileAdsDemoScript.withdraw(); }
	}
}
