/*
 * Runs the free-gem dialog for watching a rewarded video. showDialogGem shows the waiting panel
 * and starts a coroutine that checks connectivity with a web request, then either shows the
 * no-internet panel or requests a video and sets checkadsrecv. While that flag is set, Update
 * polls the ad fill state and shows either the video or the no-fill panel. Update also turns each
 * positive withdraw result into 20 gems. Panels are hidden by zeroing their x scale and shown by
 * restoring it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class GetFreeGemDlg : MonoBehaviour {
	public bool adsCanshow=false;
	public bool connection=false;
	public bool checkadsrecv=false;
	public void showDialogGem(){
		// All four panels are hidden first, so only the waiting panel is visible once the next
		// lines run.
		GameObject.Find ("Wait For Ads").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("No Fill").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("No Internet").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("Get Gems").transform.localScale = new Vector3(0f, 1.000621f, 1f);

		GameObject.Find ("Wait For Ads").transform.localScale = new Vector3(1.000621f, 1.000621f, 1f);

		StartCoroutine(waitconnectionDialogGem ());
	}
	private IEnumerator waitconnectionDialogGem(){
	
		WWW www = new WWW("http://google.com");
		Debug.Log ("connect to Google");
		yield return www;
		// Any request error, including having no network, counts as offline.
		if (www.error != null) {
			this.connection=false;
		} else {
			
			this.connection=true;
		}
		GameObject.Find ("Wait For Ads").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("No Fill").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("No Internet").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("Get Gems").transform.localScale = new Vector3(0f, 1.000621f, 1f);

		GameObject.Find ("Wait For Ads").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("No Fill").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("No Internet").transform.localScale = new Vector3(0f, 1.000621f, 1f);
		GameObject.Find("Get Gems").transform.localScale = new Vector3(0f, 1.000621f, 1f);

		if (!connection) {
			GameObject.Find ("No Internet").transform.localScale = new Vector3(1.000621f, 1.000621f, 1f);
		} else {

			// checkadsrecv is set only on this branch, so Update polls the fill state only after a
			// video has been requested.
			Camera.main.GetComponent<GoogleMobileAdsDemoScript> ().RequestRewardBasedVideo ();             //    loadRewardedVideo

			GameObject.Find("Wait For Ads").transform.localScale = new Vector3(1.000621f, 1.000621f, 1f);

			checkadsrecv = true;
		}
	}
	public void getAdsgemTrainClose(){
		GameObject getfreegemdlg=GameObject.Find("Get Free Gems");
		// Closing moves the dialog 2000 units left rather than deactivating it, so GameObject.Find
		// can still locate it when it is reopened or closed again.
		getfreegemdlg.GetComponent<RectTransform>().anchoredPosition= new Vector2(-2000f,0f);
	}
	public void getAdsgemTrain(){
		showDialogGem ();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (InAppShop.freemode) {
			if (checkadsrecv) {
				// A fill state of 1 shows the video and -1 shows the no-fill panel. Any other
				// value leaves the flag set, so the check repeats next frame.
				if (GoogleMobileAdsDemoScript.CheckAdsFill () == 1) {
					GameObject.Find ("Wait For Ads").transform.localScale = new Vector3 (0f, 1.000621f, 1f);
					GameObject getfreegemdlg = GameObject.Find ("Get Free Gems");
					getfreegemdlg.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-2000f, 0f);
					Camera.main.GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();
					checkadsrecv = false;
				} else if (GoogleMobileAdsDemoScript.CheckAdsFill () == -1) {
					GameObject.Find ("Wait For Ads").transform.localScale = new Vector3 (0f, 1.000621f, 1f);
					GameObject.Find ("No Fill").transform.localScale = new Vector3 (0f, 1.000621f, 1f);
					GameObject.Find ("No Internet").transform.localScale = new Vector3 (0f, 1.000621f, 1f);
					GameObject.Find ("Get Gems").transform.localScale = new Vector3 (0f, 1.000621f, 1f);
					GameObject.Find ("No Fill").transform.localScale = new Vector3 (1.000621f, 1.000621f, 1f);
					checkadsrecv = false;
				}
			}
			// Only the sign of the result is used: any positive value adds a fixed 20 gems, saves
			// them through deposit2 and requests the next video.
			int toAdd=GoogleMobileAdsDemoScript.withdraw ();
			if (toAdd > 0) {
				Camera.main.GetComponent<GoogleMobileAdsDemoScript> ().RequestRewardBasedVideo ();
				GemSystem.gemInPocket += 20;
				GemSystem.deposit2 ();			
			}
		}
	}
}
