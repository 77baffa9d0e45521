/*
 * Builds a friend picker from the friend ids, names and pictures saved in PlayerPrefs. When a
 * friend button is clicked, it downloads that friend's saved ducks and picks one as the race
 * opponent. Start clones a template button for each saved friend. click stores the button's name
 * as updatedata.id and starts waitforSend, which parses the response, redraws up to six duck slots
 * and copies the duck with the highest summed status into static match fields. The visit flag
 * blocks new clicks while a download is pending, and go sets the static reward and loads a random
 * race level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class onlineselectfriendCtrl : MonoBehaviour {

	/// <summary>
	/// Scene loaded by back(); being static, it keeps the last value assigned from any instance.
	/// </summary>
	public static string backScene = "town1";

	/// <summary>
	/// Start sets this true so the first click goes through; click clears it and waitforSend sets
	/// it again once the response arrives.
	/// </summary>
	public bool visit = false;

	/// <summary>
	/// Duck objects spawned for the friend currently shown; each new result destroys these before
	/// filling the slots again.
	/// </summary>
	public static List<GameObject> ducklist = new List<GameObject>();

	/// <summary>
	/// The chosen opponent's raw duck JSON, duck id and friend id; each stays "noduck" until a
	/// friend with at least one filled duck slot has been loaded.
	/// </summary>
	public static string matchDuck = "noduck";
	public static string matchID = "noduck";
	public static string matchFacebook = "noduck";
	/// <summary>
	/// Holds the chosen duck's status array by reference, not as a copy.
	/// </summary>
	public static float[] matchData;

	public float GoldForWin = 50;

    /// <summary>
    /// Reward copied from GoldForWin by go(); static, so it stays readable after the level load.
    /// </summary>
    public static float gold = 0;

	public void go()
	{

        Debug.Log("set G");
        gold = GoldForWin;
		tournamentlist.getnextrace();
		// Random.Range with ints excludes its upper bound, so this loads area_1 to area_5 with
		// run_1 or run_2, e.g. area_3_run_2.
		Application.LoadLevel("area_" + Random.Range(1,6)+"_run_"+ Random.Range(1,3));
	}

	public void back()
	{
		
		Application.LoadLevel(backScene);
	}

	public void selectfriend()
	{
		GameObject panel = GameObject.Find("Panel");
		Vector3 lp = panel.GetComponent<RectTransform>().localPosition;
		// Undoes the -1100 shift that waitforSend applies after a friend's ducks are loaded.
		lp.y = -0;
		panel.GetComponent<RectTransform>().localPosition = lp;
	}
	public void click(GameObject go)
	{
		// Ignores clicks while an earlier download is still pending.
		if(visit == false){
			Debug.Log ("****** break click.");
			return;
		}

		visit = false;

		// The clicked button's name is the friend id assigned in Start.
		updatedata.id = go.name;
		GameObject.Find ("sHeading").GetComponent<Text>().text = go.transform.Find("FriendName").gameObject.GetComponent<Text>().text + " 's Duck";

		StartCoroutine(waitforSend(updatedata.download(),updatedata.id));
	}

	public IEnumerator waitforSend(string url, string id){

		Debug.Log (url);
		WWW www = new WWW(url);
		Debug.Log (url);


		yield return www;

		Debug.Log ("****** "+ WWW.UnEscapeURL(www.text));
		// Re-enabled before parsing, so a response that fails to parse doesn't lock out further
		// clicks.
		visit = true;

		MOSAVEDATA msd = JsonUtility.FromJson<MOSAVEDATA>(www.text);
		// A failed request or an empty body parses to nothing: the view keeps what it shows.
		if (msd == null) yield break;
		// Both payloads arrive URL-escaped inside the response JSON: data01 holds per-duck status
		// arrays and data02 the duck records.
		string data01 = WWW.UnEscapeURL(msd.data01);
		string data02 = WWW.UnEscapeURL(msd.data02);

		DuckSaveDataToJson.AllDuckData allduck = new DuckSaveDataToJson.AllDuckData();
		PlayerData.allduckstatus allducks = new PlayerData.allduckstatus();

		// If JsonUtility rejects a payload the error is only logged, and each object keeps its
		// empty default or whatever parsed before the failure.
		try{
			allduck = JsonUtility.FromJson<DuckSaveDataToJson.AllDuckData>(data02);
			allducks = JsonUtility.FromJson<PlayerData.allduckstatus>(data01);


		}catch(System.ArgumentException ae)
		{

			Debug.Log(ae.ToString() );
		}
		GameObject.Find ("res").GetComponent<Text>().text = data02;
		// Removes the previous friend's ducks and resets all six name labels and slot images
		// before the new ones are drawn.
		if(ducklist.Count > 0){
			foreach(GameObject dl in ducklist)
			{
				Destroy(dl);
			}
			ducklist.Clear();
		}
		for(int j =0;j<6;j++)
		{
			GameObject.Find("duckname"+j).GetComponent<Text>().text = string.Empty;
			GameObject.Find("Duck Slot "+(j+1)).GetComponent<Image>().sprite = GameObject.Find("Duck Slot Unselected").GetComponent<Image>().sprite;;
	    }

		if(allduck !=null)	
		{
			// statusindex advances only for filled slots, so status entries line up with non-empty
			// ducks, not slot numbers: if slot 0 is empty and slot 1 filled, slot 1 reads
			// ducklists[0].
			int statusindex = 0;
			float nearest = 9999999f;

			float highstat = -1;
			int selected = 0;
			for(int i =0;i<allduck.duckData.Length;i++ )
			{
				if(allduck.duckData[i].id != string.Empty)
				{
					GameObject d = DuckSaveDataToJson.newDuckByJson(data02,allduck.duckData[i].id,updatedata.id);
					d.transform.parent = GameObject.Find("d"+i).transform;;
					GameObject.Find("duckname"+i).GetComponent<Text>().text = string.Empty;

					// The opponent score is the sum of status[0] to status[5]; status[6] feeds
					// only the eNumber label.
					float friend_total = 0  + allducks.ducklists[statusindex].status[0] + allducks.ducklists[statusindex].status[1] 
						+ allducks.ducklists[statusindex].status[2] 
						+ allducks.ducklists[statusindex].status[3]
						+ allducks.ducklists[statusindex].status[4] 
						+ allducks.ducklists[statusindex].status[5];

					// Only logged; the player's total plays no part in the choice.
					float you_total = 0  + AccessData.getExp(AccessData.typeEXP.expRun) + AccessData.getExp(AccessData.typeEXP.expSwim) + AccessData.getExp(AccessData.typeEXP.expFly) + AccessData.getExp(AccessData.typeEXP.expClimb) + AccessData.getExp(AccessData.typeEXP.expJump) + AccessData.getExp(AccessData.typeEXP.expInt);


					Debug.Log(you_total+"   vs   "+friend_total);
					// Using <= lets a later duck win a tie, and since highstat starts at -1, the
					// first filled duck is taken whenever its total is at least -1.
					if(highstat <= friend_total)
					{

					matchDuck = data02;
					matchID = allduck.duckData[i].id;
					matchFacebook = updatedata.id;
					matchData = allducks.ducklists[statusindex].status;
					highstat = friend_total;

					// The labels read status indices 0, 2, 3, 4, 1, 5 and 6 in that order, not in
					// label order.
					GameObject.Find ("rNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[0]);
					GameObject.Find ("sNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[2]);
					GameObject.Find ("fNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[3]);
					GameObject.Find ("cNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[4]);
					GameObject.Find ("jNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[1]);
					GameObject.Find ("iNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[5]);
					GameObject.Find ("eNumber").GetComponent<Text>().text = string.Empty + AccessData.ExptoLevel(allducks.ducklists[statusindex].status[6]);
					// Stored one-based so that 0 means no duck was chosen.
					selected = i+1;
						}
					d.transform.localPosition = new Vector3(0,0,1);

					ducklist.Add(d);
					statusindex++;
				}

			}
		if(selected !=0)
		{
				GameObject.Find ("Duck Name").GetComponent<Text>().text = allduck.duckData[selected-1].name;

			GameObject.Find("Duck Slot "+selected).GetComponent<Image>().sprite = GameObject.Find("Duck Slot Selected").GetComponent<Image>().sprite;
		}
			// Slides the panel to y -1100 only when a duck was chosen.
			if(highstat !=-1){
				GameObject panel = GameObject.Find("Panel");
				Vector3 lp = panel.GetComponent<RectTransform>().localPosition;
				lp.y = -1100;
				panel.GetComponent<RectTransform>().localPosition = lp;
			}
			visit = true;
		}
	}

	void Start () {
		visit = true;
		GameObject panel = GameObject.Find("Panel");
		Vector3 lp = panel.GetComponent<RectTransform>().localPosition;
		lp.y = -0;
		panel.GetComponent<RectTransform>().localPosition = lp;
		GameObject frbtn = GameObject.Find ("FriendButton");


        int friendCnt = PlayerPrefs.GetInt ("FB_friend.count");
        Debug.Log (friendCnt);
        // Each clone sits 150 units below the previous one: friend 2 lands at the template's y
        // minus 300.
        for (int i = 0; i < friendCnt; i++) {

            GameObject friendbutton = (GameObject)Instantiate (frbtn);
            friendbutton.transform.parent = frbtn.transform.parent;

            friendbutton.GetComponent<LoadImage>().paht = PlayerPrefs.GetString("FB_friend.pic."+i);
            Debug.Log(PlayerPrefs.GetString ("FB_friend.name." + i));
            Debug.Log(PlayerPrefs.GetString ("FB_friend.pic." + i));
            // The picture path is assigned even when no key exists, but loading starts only if a
            // picture key was saved.
            if (PlayerPrefs.HasKey("FB_friend.pic."+i))
            {
                friendbutton.GetComponent<LoadImage>().LoadNow();
            }

            friendbutton.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
            Vector3 lp2 = friendbutton.GetComponent<RectTransform> ().localPosition;
            lp2.y = frbtn.GetComponent<RectTransform> ().localPosition.y - (i * 150);
            lp2.x = frbtn.GetComponent<RectTransform> ().localPosition.x;
            friendbutton.GetComponent<RectTransform> ().localPosition = lp2;

            friendbutton.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
            friendbutton.transform.Find ("FriendName").GetComponent<Text> ().text = ""+PlayerPrefs.GetString ("FB_friend.name." + i);
            friendbutton.transform.Find("Player").transform.Find ("BG").transform.Find ("Text name").GetComponent<Text> ().text = ""+PlayerPrefs.GetString ("FB_friend.name." + i);
            // Alpha 0 hides this label, but click still reads its text for the heading.
            friendbutton.transform.Find ("FriendName").GetComponent<Text> ().color = new Color (1f, 1f, 0f, 0f);
            friendbutton.name = PlayerPrefs.GetString ("FB_friend.id." + i);
            // The list content grows with each friend: after friend i it is i*150+300 high, e.g.
            // 600 after the third friend.
            GameObject.Find ("friendCnt").GetComponent<RectTransform> ().sizeDelta = new Vector2 (GameObject.Find ("friendCnt").GetComponent<RectTransform> ().sizeDelta.x, (i * 150) + 300);
        }
        // The template is removed after cloning, so with a count of 0 the list ends empty.
        Destroy (frbtn);

    }

	void Update () {
	
	}

	/// <summary>
	/// Response shape for JsonUtility, which fills fields by name; waitforSend reads only data01
	/// and data02.
	/// </summary>
	[System.Serializable]
	public class MOSAVEDATA{

		public string status;
		public string data01;
		public string data02;
		public string data03;
		public string data04;
		public string data05;
		public string data06;
		public string data07;
	}
}
