/*
 * Drives a town scene's quest markers and unlock pop-ups and, in free mode, a timed free-gem
 * reward. Awake hides free-mode objects outside free mode, makes the quest icons transparent,
 * points each marker at its race, tournament or final-race object, and starts a connectivity check
 * that sets the static connection flag. Once connected, Update fetches web time once through
 * CurrentTime and keeps the next payout time in PlayerPrefs under NextGemTime. It counts
 * countdowntime down each frame and opens the reward panel at zero. Button handlers pay gems
 * straight into GemSystem, or through a rewarded video whose result Update polls via checkadsrecv
 * and withdraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net.NetworkInformation;
using DG.Tweening;
using System.Text.RegularExpressions;
using Facebook.Unity;
using System.Net;
using ZenriTec.LogIn;
using UnityEngine.UI;

public class questdetector: MonoBehaviour {
	public string npcxml;

	/// <summary>
	/// Static gate for fbfrinedclick. Awake sets it false while the crown pop-up is shown, and
	/// hidecw sets it true again when the pop-up chain ends.
	/// </summary>
	public static bool arrowclick=true;
	public float connectwait=10;
	/// <summary>
	/// Written by the checkInternetConnection callback. Update does no web-time work until it is
	/// true.
	/// </summary>
	public static bool connection=false;



	/// <summary>
	/// MinValue means no web time has arrived yet. Update keys both its one-time CurrentTime start
	/// and all countdown work on this.
	/// </summary>
	public DateTime internetdateTime=DateTime.MinValue;
	/// <summary>
	/// Set before the first CurrentTime starts, so Update, which runs every frame, launches only
	/// one request.
	/// </summary>
	public bool internetdateTimeMark;

	/// <summary>
	/// 999999 is a sentinel. Only while countdowntime equals it does Update compute the real
	/// remaining seconds from NextGemTime.
	/// </summary>
	public float countdowntime=999999;
	public bool freeGemWait;

	public float freeGemFirst=300f;

	public bool adsCanshow=false;
	/// <summary>
	/// Count of missed payouts, each worth another gemadd. CurrentTime sets it, and crediting gems
	/// resets it to 0.
	/// </summary>
	private int gemlongtimes=0;
	public  bool checkadsrecv=false;

	public static DateTime lastgetitemtime=DateTime.MinValue;

	/// <summary>
	/// Copied from adsgem in Awake. Video rewards are multiplied by it.
	/// </summary>
	public static int adsmul=2;
	/// <summary>
	/// True when Awake had to set NextGemTime from the device clock. Update then replaces it with
	/// web time.
	/// </summary>
	public bool timefake=false;

	int payoutMinutes=15; //timelooptosend

	public int gemadd=2;

	public int adsgem=2;



	// determine the delay of each animation
	public static float delayiconquest = 1.0f;

	// with this package, we still need a delegate to use as the callback
	static Action<bool> connectionCallback;

	/// <summary>
	/// The callback runs only after the download finishes, some frames later. It gets false when
	/// the request reports an error and true otherwise.
	/// </summary>
	IEnumerator checkInternetConnection(Action<bool> action){
		WWW www = new WWW("http://google.com");
		GameObject.Find("Debug").GetComponent<Text>().text+="\n\rconnect to Google";
		yield return www;
		if (www.error != null) {
			action (false);
			GameObject.Find("Debug").GetComponent<Text>().text+="\n\rconnection false";
		} else {
			action (true);
			GameObject.Find("Debug").GetComponent<Text>().text+="\n\rconnection True";
		}
	}
	/// <summary>
	/// Stores web time in internetdateTime and derives gemlongtimes from it. On error it starts a
	/// fresh copy of itself at once, so it keeps trying until one succeeds. internetdateTimeMark
	/// stays true meanwhile, so Update starts no second request.
	/// </summary>
	IEnumerator CurrentTime(){
		Debug.Log ("wait current time");
		WWW www = new WWW("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
		yield return www;
		if (www.error != null) {
			Debug.Log ("wait current time: Error");
			StartCoroutine (CurrentTime ());
			GameObject.Find("Debug").GetComponent<Text>().text+="\n\rtime error";
		} else {
			Debug.Log ("wait current time: OK");
			#region by HTML
			// Takes the text between the quotes after time=, so a reply holding time="5000000"
			// yields "5000000".
			string time=Regex.Match(www.text,@"(?<=\btime="")[^""]*").Value;
			// The value is treated as microseconds since the Unix epoch. Dividing by 1000 gives
			// milliseconds, so 5000000 becomes 5000 ms, five seconds after 1970-01-01, which is
			// then shifted to local time.
			double milliseconds=Convert.ToInt64(time)/1000.0;
			DateTime dateTime=new DateTime(1970,1,1).AddMilliseconds(milliseconds).ToLocalTime();
			#endregion

			GameObject.Find ("Debug").GetComponent<Text> ().text += "\n\r Current Time Update" + dateTime.ToString ();
			internetdateTime = dateTime;

			// Awake or Update writes this key in free mode. Without it no missed payouts are
			// counted.
			if (PlayerPrefs.HasKey ("NextGemTime")) {
				DateTime NextGemTime = Convert.ToDateTime (PlayerPrefs.GetString ("NextGemTime"));
				// Each payoutMinutes minutes past NextGemTime, after the first, adds one extra payout:
				// with payoutMinutes 15 and 47 minutes, 47/15 - 1 = 2. Below 15 minutes the result is
				// -1 and is clamped to 0.
				int extraPayouts = (int)(internetdateTime - NextGemTime).TotalMinutes / payoutMinutes - 1;
				Debug.Log ("CurrentTime :" + internetdateTime.ToString ());
				Debug.Log ("LastGetTime :" + NextGemTime.ToString ());
				Debug.Log ("Delta Minutes :" + (internetdateTime - NextGemTime).Minutes);
				Debug.Log ("GemAdd :" + extraPayouts);
				if (extraPayouts < 0) {
					extraPayouts = 0;
					Debug.Log ("GemAdd Zero :" + extraPayouts);
				}
				gemlongtimes = extraPayouts;
			}

		}


	}
	/// <summary>
	/// Saves the next payout time, web time plus payoutMinutes, as a string that Update and
	/// CurrentTime read back with Convert.ToDateTime.
	/// </summary>
	IEnumerator NextGemTime(){
		WWW www = new WWW("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
		yield return www;
		if (www.error != null) {
			GameObject.Find("Debug").GetComponent<Text>().text+="\n\rtime error";
			// Without web time the device clock sets the next payout, as Awake's fallback does.
			PlayerPrefs.SetString("NextGemTime",DateTime.Now.AddMinutes(payoutMinutes).ToString());
		} else {
			#region by HTML
			string time=Regex.Match(www.text,@"(?<=\btime="")[^""]*").Value;
			double milliseconds=Convert.ToInt64(time)/1000.0;
			DateTime NextGemTime=new DateTime(1970,1,1).AddMilliseconds(milliseconds).ToLocalTime().AddMinutes(payoutMinutes);
			#endregion
			GameObject.Find("Debug").GetComponent<Text>().text+="\n\r Next GemTime Update";
			PlayerPrefs.SetString("NextGemTime",NextGemTime.ToString());
		}

	}
	/// <summary>
	/// Same time parsing as CurrentTime, but synchronous: GetResponse blocks the calling thread
	/// until the reply arrives. The result stays MinValue when the status is not OK.
	/// </summary>
	public static DateTime GetNistTimeDEL()
	{
		var result = DateTime.MinValue;

		var request = (HttpWebRequest)WebRequest.Create("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
		request.Method = "GET";
		request.Accept = "text/html, application/xhtml+xml, */*";
		request.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; Trident/6.0)";
		request.ContentType = "application/x-www-form-urlencoded";
		// Bypasses caches so each call sees a fresh timestamp.
		request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);//No caching
		using var response = (HttpWebResponse)request.GetResponse();
		if (response.StatusCode == HttpStatusCode.OK)
		{
			using var stream = new System.IO.StreamReader(response.GetResponseStream());
			var html = stream.ReadToEnd();//<timestamp time="1395772696469995" delay="1395772696469995"/>
			string time = Regex.Match(html, @"(?<=\btime="")[^""]*").Value;
			double milliseconds = Convert.ToInt64(time) / 1000.0;
			result = new DateTime(1970, 1, 1).AddMilliseconds(milliseconds).ToLocalTime();
		}
		GameObject.Find("Debug").GetComponent<Text>().text+="\n\r"+result.ToString();
		return result;

	}
	/// <summary>
	/// Hides the free-gem panel and shows a rewarded video directly. adsCanshow is cleared so it is
	/// not offered again.
	/// </summary>
	public void getAdsgemTrain(){
		Debug.Log (".AdsGemTrain");
		GameObject free = GameObject.Find ("Free Ver --- Get Free Gems");
		free.GetComponent<RectTransform> ().anchoredPosition=new Vector2(-2000,0f);
		adsCanshow = false;
		GameObject.Find("Town Panel").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo ();

	}

	/// <summary>
	/// Hides the free-gem panel and stops Update from polling for an ad fill.
	/// </summary>
	public void getnormalgemTrain(){
		GameObject free = GameObject.Find ("Free Ver --- Get Free Gems");
		free.GetComponent<RectTransform> ().anchoredPosition=new Vector2(-2000,0f);
		checkadsrecv = false;
	}
	/// <summary>
	/// Swaps the buttons for the waiting indicator and requests a video. Setting checkadsrecv makes
	/// Update poll CheckAdsFill on later frames until it gets a result.
	/// </summary>
	public void getAdsgem(){
		Debug.Log (".AdsGem");
		GameObject.Find ("Get 2X Gems").transform.localScale=new Vector3(0f,1.000621f,1f);
		GameObject.Find ("No Fill").transform.localScale=new Vector3(0f,1.000621f,1f);
		GameObject.Find ("Wait For Ads").transform.localScale =new Vector3(1f,1.000621f,1f);
		GameObject.Find("Town Panel").GetComponent<GoogleMobileAdsDemoScript>().RequestRewardBasedVideo();
		checkadsrecv = true;


	}
	/// <summary>
	/// Credits gemadd for the current payout plus gemadd per missed one, then clears the backlog.
	/// With gemadd 2 and gemlongtimes 2 that is 2+2*2 = 6 gems.
	/// </summary>
	public void getnormalgem(){
		GameObject free = GameObject.Find ("Free Ver --- Daily Reward");
		free.GetComponent<RectTransform> ().anchoredPosition=new Vector2(-2000,0f);
		GemSystem.gemInPocket+=gemadd+gemlongtimes*gemadd;
		gemlongtimes = 0;
		GemSystem.deposit2();
		checkadsrecv = false;
	}
	/// <summary>
	/// Records the current scene so the shop can return to it.
	/// </summary>
	public void gotoCashShop () {
		InAppShop.backScene = Application.loadedLevelName;
		Application.LoadLevel ("Free Ver Cash Shop");
	}
	/// <summary>
	/// In free mode, zeroing countdowntime makes Update open the reward panel on its next frame
	/// with web time. Otherwise, while arrowclick allows, it fills the static routing and race
	/// fields other scenes read, then loads the NPC talk scene.
	/// </summary>
	public void fbfrinedclick() {
		if (InAppShop.freemode) {
			countdowntime = 0;
		} else {
			if(arrowclick){
				var hub = gameObject;

				Debug.Log (hub.name);
				onlineselectfriendCtrl.backScene = Application.loadedLevelName;
				DuckManagement.backScene = Application.loadedLevelName;
				hub.GetComponent<tournamentlist> ().applylist ();
				hub.GetComponent<tournamentducksetting> ().applydata ();
				DuckManagement.nextScene = "onlineselectfriend";
				DuckManagement.sceneEvent = DuckManagement.eventList.select_duck;
				raceres.town = Application.loadedLevelName;
				// Keeps only the last character of the first runlist entry, so an entry ending in
				// "3" gives index "3".
				var str = hub.GetComponent<tournamentlist> ().runlist [0];
				str = str [str.Length - 1] + string.Empty;
				raceres.index = str;

				DialogNPCRead.xmltag = "area1_npc2";

				itemlist.items = hub.GetComponent<itemlist> ().item;

				LogInInterface.backscene = Application.loadedLevelName;
				Application.LoadLevel ("UI Talk with NPC 2");
			}
		}
	}
	/// <summary>
	/// Steps through the unlock pop-ups by moving each one to y 800 or back to 0. Step 0 hides the
	/// crown, records EndSinglePlayerMode and shows the trainer. Step 1 hides the trainer and,
	/// outside free mode, shows the Facebook friend pop-up. Step 6 hides that one. The free-mode
	/// exit of step 1 and step 6 record EndSinglePlayerModeAllshow and re-enable arrowclick.
	/// </summary>
	public void hidecw(int i=0){
		if (i == 0) {
			Vector2 pos = GameObject.Find ("Unlocked Crown").GetComponent<RectTransform> ().anchoredPosition;
			pos.y = 800f;
			GameObject.Find ("Unlocked Crown").GetComponent<RectTransform> ().anchoredPosition = pos;

			PlayerPrefs.SetString ("EndSinglePlayerMode", "yes");
			GameObject trainer = GameObject.Find ("Unlocked Improved Trainer");
			pos = trainer.GetComponent<RectTransform> ().anchoredPosition;
			pos.x = 0f;
			pos.y = 0f;
			trainer.GetComponent<RectTransform> ().anchoredPosition = pos;
		}
		if (i == 1) {
			Vector2 pos = GameObject.Find ("Unlocked Improved Trainer").GetComponent<RectTransform> ().anchoredPosition;
			pos.y = 800f;
			GameObject.Find ("Unlocked Improved Trainer").GetComponent<RectTransform> ().anchoredPosition = pos;
			if (InAppShop.freemode) {
				PlayerPrefs.SetString ("EndSinglePlayerModeAllshow", "have");
				arrowclick = true;
				return;
			}
			GameObject friend = GameObject.Find ("Unlocked Facebook Friend");
			pos = friend.GetComponent<RectTransform> ().anchoredPosition;
			pos.x = 0f;
			pos.y = 0f;
			friend.GetComponent<RectTransform> ().anchoredPosition = pos;
		}
		if (i == 6) {
			Vector2 pos = GameObject.Find ("Unlocked Facebook Friend").GetComponent<RectTransform> ().anchoredPosition;
			pos.y = 800f;
			GameObject.Find ("Unlocked Facebook Friend").GetComponent<RectTransform> ().anchoredPosition = pos;
			PlayerPrefs.SetString ("EndSinglePlayerModeAllshow", "have");
			arrowclick = true;
		}
	}
	public void hidekey(){
		Vector2 pos = GameObject.Find ("keybg").GetComponent<RectTransform> ().anchoredPosition;
		pos.y = 800f;
		GameObject.Find ("keybg").GetComponent <RectTransform> ().anchoredPosition = pos;
	}
	#region UnityFunc
	/// <summary>
	/// Sets up scene objects and starts the connectivity check. Its quest markers and pop-ups
	/// depend on PlayerPrefs flags set by hidecw and by quests completed elsewhere.
	/// </summary>
	void Awake(){
		adsmul = adsgem;
		if (!InAppShop.freemode) {

			object[] objects = GameObject.FindSceneObjectsOfType( typeof( GameObject ) );
			foreach(var objectx in objects) {
				var gameObjectx = (GameObject)objectx;
				// The length check guards Substring(0, 8). Matching objects are shrunk to zero and
				// moved far off screen.
				if (gameObjectx.name.Length>10&&gameObjectx.name.Substring (0, 8) == ("Free Ver")) {
					Debug.Log(gameObjectx.name);
					gameObjectx.transform.localScale=Vector3.zero;
					gameObjectx.transform.position=new Vector3(-10000,0,0);
				}
			}
		} else {
			#region FreeGem
			// On first run the payout time comes from the device clock. timefake lets Update swap
			// it for web time once that arrives.
			if(!PlayerPrefs.HasKey("NextGemTime")){
				DateTime date=DateTime.Now.AddMinutes(payoutMinutes);
				PlayerPrefs.SetString("NextGemTime",date.ToString());
				timefake=true;
			}
			// The cash-shop flag is first set when the balance is 15 or less. The next Awake that
			// sees it records cashshopwarpdisable, and later ones play the shop animator's "New
			// State". Without the flag, the shop and Heavenlight objects are pushed off screen.
			if(!PlayerPrefs.HasKey("cashshopfirst")&&GemSystem.balance()<=15){
				PlayerPrefs.SetString("cashshopfirst","true");
			}
			if(PlayerPrefs.HasKey("cashshopfirst")){
				if(!PlayerPrefs.HasKey("cashshopwarpdisable") ){
					PlayerPrefs.SetString("cashshopwarpdisable","true");
				}else{
					Debug.Log("*******************************************Mode:"+InAppShop.freemode);
					GameObject.Find ("Free Ver --- Cash Shop").GetComponent<Animator>().Play ("New State");
				}


			}else{

				GameObject.Find ("Free Ver --- Cash Shop").transform.position=new Vector3(-10000,0,0);
				GameObject.Find ("Free Ver --- Heavenlight").transform.position=new Vector3(-10000,0,0);
			}
			#endregion
		}
		connectwait = 10f;
		StartCoroutine(checkInternetConnection((bool isConnected) => {
			connection=isConnected;
			})
		);

		arrowclick = true;

		delayiconquest = 1f;

		// Covers quest1 to quest5. Update fades them back in after delayiconquest.
		for (int i = 1; i < 6; i++) {
			var go = GameObject.Find( "quest" + i);
			var image = go.GetComponent< UnityEngine.UI.Image >();
			var color = image.color;
			Debug.Log(color.a);
			color.a = 0;
			image.color = color;
		}
		bool test = false;
		// The Facebook Friend button exists only after single-player mode has ended.
		if(!PlayerPrefs.HasKey("EndSinglePlayerMode")){
			Destroy(GameObject.Find("B Facebook Friend"));

		}
		// Shows the crown pop-up when single-player mode has ended with "yes" but the full chain
		// has not been seen. arrowclick false blocks fbfrinedclick until hidecw completes it.
		if (!PlayerPrefs.HasKey ("EndSinglePlayerModeAllshow")) {
			if (test || PlayerPrefs.HasKey ("EndSinglePlayerMode")) {
				if (test || PlayerPrefs.GetString ("EndSinglePlayerMode") == "yes") {

		

					GameObject c = GameObject.Find ("Unlocked Crown");
					var pos = c.GetComponent<RectTransform> ().anchoredPosition;
					pos.x = 0;
					pos.y = 0;
					c.GetComponent<RectTransform> ().anchoredPosition = pos;
					arrowclick = false;
				} else {
				}
			} else {
			}
		}
		// Each child named "race" gets the quest marker whose number is the last character of its
		// first runlist entry. A marker is hidden once the PlayerPrefs key of scene name + "Quest"
		// + number exists.
		GameObject front = GameObject.Find("front layer start at 9000");
		for(int i=0;i<front.transform.childCount;i++){
			if(front.transform.GetChild(i).name == "race"){
				var str = front.transform.GetChild(i).gameObject.GetComponent<tournamentlist>().runlist[0];
				str= str[str.Length-1]+string.Empty;
				var select =  GameObject.Find( "quest"+str);
				select.GetComponent<uifollow>().target = front.transform.GetChild(i).gameObject;
				if(PlayerPrefs.HasKey(Application.loadedLevelName+"Quest"+str)){
					select.transform.localScale = Vector3.zero;
				}
			}
		}
		GameObject tournament = GameObject.Find("tournament");
		if(tournament!=null){
			GameObject select =  GameObject.Find( "quest4");
			select.GetComponent<uifollow>().target = tournament;
			Debug.Log( "ticket"+Application.loadedLevelName[4]);
			// The tournament marker is also hidden when no ticket key exists for the character at
			// index 4 of the scene name.
			if(PlayerPrefs.HasKey(Application.loadedLevelName+"Quest4")||!PlayerPrefs.HasKey("ticket"+Application.loadedLevelName[4])){
				select.transform.localScale = Vector3.zero;
			}
		}
		GameObject finalrace = GameObject.Find("finalrace");
		if(finalrace!=null){
			GameObject select =  GameObject.Find( "quest5");
			select.GetComponent<uifollow>().target = finalrace;
			if(PlayerPrefs.HasKey(Application.loadedLevelName+"Quest5")){
				select.transform.localScale = Vector3.zero;
			}
			if(PlayerPrefs.HasKey("EndSinglePlayerMode")){
				select.transform.localScale = Vector3.zero;
			}
		}

	}

	// Update is called once per frame
	void Update () {
		// Free-mode work runs only when InAppShop.freemode is set. The quest icon fade runs in
		// every mode.
		if (InAppShop.freemode) {
			if(checkadsrecv){
				// 1 means a video is loaded and -1 means no fill. Any other value leaves
				// checkadsrecv set, so polling continues next frame.
				if(GoogleMobileAdsDemoScript.CheckAdsFill()==1){
					//video loaded then reward when ads end.
					GameObject.Find ("Wait For Ads").transform.localScale =new Vector3(0f,1.000621f,1f);
					GameObject free = GameObject.Find ("Free Ver --- Daily Reward");
					free.GetComponent<RectTransform> ().anchoredPosition=new Vector2(-2000,0f);
					GameObject.Find("Town Panel").GetComponent<GoogleMobileAdsDemoScript> ().ShowRewardBasedVideo();

					checkadsrecv = false;
				}else if(GoogleMobileAdsDemoScript.CheckAdsFill()==-1){
					//video was not loaded and show NoFill
					GameObject.Find ("Wait For Ads").transform.localScale =new Vector3(0f,1.000621f,1f);
					GameObject.Find ("No Fill").transform.localScale =new Vector3(0f,1.000621f,1f);
					GameObject.Find ("Get Gems").transform.localScale =new Vector3(0f,1.000621f,1f);
					GameObject.Find ("No Fill").transform.localScale =new Vector3(1.000621f,1.000621f,1f);
					checkadsrecv = false;
				}
			}
			bool pointUI = GemSystem.allowFreeGem &&!PlayerPrefs.HasKey("cantFreeGem")&&adsCanshow;
			if(!connection){
			}
			if(connection){
				if(internetdateTime==DateTime.MinValue&&!internetdateTimeMark){

					internetdateTimeMark=true;
					StartCoroutine(CurrentTime());

				}
				if(internetdateTime!=DateTime.MinValue){
					// timefake means NextGemTime was set from the device clock in Awake, so it is
					// replaced here by web time plus payoutMinutes minutes.
					if(!PlayerPrefs.HasKey("NextGemTime")||timefake){
						DateTime date=internetdateTime.AddMinutes(payoutMinutes);
						PlayerPrefs.SetString("NextGemTime",date.ToString());
						timefake=false;
					}
					Debug.Log("cdt 9999:"+countdowntime);
					if(countdowntime==999999){
						DateTime NextGemTime = Convert.ToDateTime(PlayerPrefs.GetString("NextGemTime"));
						Debug.Log(NextGemTime.ToString()+"____"+internetdateTime.ToString());
						// Only the minutes and seconds parts of the difference are used: 14
						// minutes 30 seconds gives 14*60+30 = 870.
						countdowntime = (NextGemTime-internetdateTime).Minutes*60+(NextGemTime-internetdateTime).Seconds*1.0f;
					}else{
						countdowntime-=Time.deltaTime;
					}
					// Shows whole minutes and seconds, so 125.4 seconds reads "MORE IN 02:05".
					GameObject.Find ("Refill Timer").GetComponent<UnityEngine.UI.Text> ().text = string.Format ("MORE IN {0:D2}:{1:D2}", Mathf.FloorToInt (countdowntime / 60), Mathf.FloorToInt (countdowntime % 60));
					Debug.Log(countdowntime);
					if(countdowntime<=0){

						GameObject.Find ("Wait For Ads").transform.localScale =new Vector3(0f,1.000621f,1f);
						GameObject.Find ("No Fill").transform.localScale =new Vector3(0f,1.000621f,1f);
						GameObject.Find ("Get Gems").transform.localScale =new Vector3(0f,1.000621f,1f);
						GameObject.Find ("No Fill").transform.localScale =new Vector3(0f,1.000621f,1f);

						GameObject free = GameObject.Find ("Free Ver --- Daily Reward");
						GameObject.Find("TextFreeGem" ).GetComponent<UnityEngine.UI.Text> ().text ="I HAVE "+(gemadd+gemlongtimes*gemadd)+" GEMS FOR YOU!";

						// The video offer is the panel amount times adsgem: with gemadd 2,
						// gemlongtimes 2 and adsgem 2, the text offers 12 against 6.
						GameObject.Find("TextWatchAds" ).GetComponent<UnityEngine.UI.Text> ().text ="WATCH ADS TO GET "+(gemadd+gemlongtimes*gemadd)*adsgem+" GEMS!";
						GameObject.Find ("Get 2X Gems").transform.localScale =new Vector3(1.000621f,1.000621f,1f);
						GameObject.Find ("No Fill").transform.localScale =new Vector3(0f,1.000621f,1f);
						free.GetComponent<RectTransform> ().anchoredPosition=new Vector2(0,0);
						// Restart at payoutMinutes*60 = 900 seconds. NextGemTime then stores the new
						// target from web time in the background.
						countdowntime=payoutMinutes*60;
						StartCoroutine(NextGemTime());
					}else{

					}
					GameObject.Find ("Refill Timer").GetComponent<UnityEngine.UI.Text> ().text = string.Format ("MORE IN {0:D2}:{1:D2}", Mathf.FloorToInt (countdowntime / 60), Mathf.FloorToInt (countdowntime % 60));
					GameObject.Find("Free Ver --- Im Gem").transform.Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = GemSystem.balance()+string.Empty;

				}



			}
			if(freeGemWait){
				GemSystem.gemInPocket+=freeGemFirst*adsmul;
				GemSystem.deposit2();
			}
			// A positive count from withdraw means a finished video reward. Another video is
			// requested, and the payout times adsmul is added.
			int adsNum=GoogleMobileAdsDemoScript.withdraw();
				if(adsNum>0){
				GameObject.Find("Town Panel").GetComponent<GoogleMobileAdsDemoScript> ().RequestRewardBasedVideo();
				GemSystem.gemInPocket+=(gemadd+gemlongtimes*gemadd)*adsmul;
				}
			// Any pending gems clear the missed-payout count before deposit2 moves them into the
			// balance, which runs every free-mode frame.
			if(GemSystem.gemInPocket>0){
				gemlongtimes = 0;
			}

			GemSystem.deposit2();
			GameObject.Find("Free Ver --- Im Gem").transform.Find("Text").gameObject.GetComponent<UnityEngine.UI.Text>().text = GemSystem.balance()+string.Empty;
		} else {

		}
		// After the one-second delay, alpha grows by deltaTime/2 per frame, so the icons reach
		// full opacity about two seconds later.
		delayiconquest -= Time.deltaTime;
		if(delayiconquest <= 0)
		{

			for (int i = 1; i < 6; i++) {
				var go = GameObject.Find( "quest" + i);
				var image = go.GetComponent< UnityEngine.UI.Image >();
				var color = image.color;
				color.a += Time.deltaTime/2;
				if(color.a > 1)
				{
					color.a = 1;
				}
				image.color = color;
			}
		}
	}
	#endregion
	/// <summary>
	/// Sets the same static flag as the connectivity callback in Awake.
	/// </summary>
	static void setConnection(bool isConnected){
		connection = isConnected;
	}
}
