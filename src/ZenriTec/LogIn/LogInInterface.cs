/*
 * Runs the login screen. Update polls ElneLio.mfb each frame, and the first time its id differs
 * from "no user" it uploads the player and duck JSON and starts waitforSend. waitforSend then
 * sends a rating for each duck slot in turn, requests a download, fetches friend data from
 * FacebookControl and swaps the login button for the start button. A negative status at any time
 * shows the login button again.
 */
using System.Collections;
using System.Collections.Generic;
using ZenriTec;
using UnityEngine;
using EvteVan.Facebook;
using UnityEngine.UI;

namespace ZenriTec.LogIn
{
    public class LogInInterface : MonoBehaviour
    {
        public FacebookControl fc;
        public FBUserContainer friendList;
        public GameObject LogInButton;
        public GameObject StartButton;
        /// <summary>
        /// Set after the first upload so that Update starts waitforSend only once. Nothing here
        /// clears it.
        /// </summary>
        public bool haveid = false;

        public static string backscene = null;
        void Awake()
        {
            StartButton.SetActive(false);
        }
        // Use this for initialization
        void Start()
        {
            fc = Camera.main.GetComponent<FacebookControl>();
            LogInButton.SetActive(true);
            Debug.Log(fc.facebookid);
        }

        /// <summary>
        /// Update and waitforSend share this field, and each request replaces it, so it holds the
        /// most recent one.
        /// </summary>
        public WWW www;
        public static int duckratecounter;

        // Update is called once per frame
        void Update()
        {
            if (ElneLio.mfb.id != "no user" && !haveid)
            {
                Debug.Log("Online.. Connected");
                updatedata.id = ElneLio.mfb.id;
                string userdetail = PlayerData.ToJson();
                Debug.Log(userdetail);
                string ducklists = DuckSaveDataToJson.createJson();
                Debug.Log(ducklists);
                // updatedata.upload returns the request URL built from both JSON strings, and the
                // request starts when the WWW is created.
                www = new WWW(updatedata.upload(userdetail, ducklists));
                StartCoroutine(waitforSend());
                haveid = true;
            }
            if (ElneLio.mfb.status < 0)
            {
                LogInButton.SetActive(true);
                StartButton.SetActive(false);
            }
        }

        public IEnumerator waitforSend()
        {
            yield return www;
            Debug.Log(www.text);

            // Round-trips PlayerData through JSON to get typed duck slots. Six slots are read, so
            // ducklists needs at least six entries.
            PlayerData.allduckstatus allduck = JsonUtility.FromJson<PlayerData.allduckstatus>(PlayerData.ToJson());

            string url_ratemyduck = "??";
            // Slots 0 to 5 are handled in order, and each request waits for the previous one. A
            // duckindex of -1 skips the slot. Otherwise status[7] is sent with the 1-based slot
            // number, so slot 0 goes as "1".
            if (allduck.ducklists[0].duckindex != -1)
            {
                url_ratemyduck = updatedata.uploadrate("" + 1, allduck.ducklists[0].status[7]);
                www = new WWW(url_ratemyduck);
                yield return www;
            }
            if (allduck.ducklists[1].duckindex != -1)
            {
                url_ratemyduck = updatedata.uploadrate("" + 2, allduck.ducklists[1].status[7]);
                Debug.Log(WWW.UnEscapeURL(www.text) + " " + url_ratemyduck);
                www = new WWW(url_ratemyduck);
                yield return www;
            }
            if (allduck.ducklists[2].duckindex != -1)
            {
                Debug.Log(WWW.UnEscapeURL(www.text) + " " + url_ratemyduck);
                url_ratemyduck = updatedata.uploadrate("" + 3, allduck.ducklists[2].status[7]);
                www = new WWW(url_ratemyduck);
                yield return www;
            }
            if (allduck.ducklists[3].duckindex != -1)
            {
                Debug.Log(WWW.UnEscapeURL(www.text) + " " + url_ratemyduck);
                url_ratemyduck = updatedata.uploadrate("" + 4, allduck.ducklists[3].status[7]);
                www = new WWW(url_ratemyduck);
                yield return www;
            }
            if (allduck.ducklists[4].duckindex != -1)
            {
                Debug.Log(WWW.UnEscapeURL(www.text) + " " + url_ratemyduck);
                url_ratemyduck = updatedata.uploadrate("" + 5, allduck.ducklists[4].status[7]);
                www = new WWW(url_ratemyduck);
                yield return www;
            }
            if (allduck.ducklists[5].duckindex != -1)
            {
                Debug.Log(WWW.UnEscapeURL(www.text) + " " + url_ratemyduck);
                url_ratemyduck = updatedata.uploadrate("" + 6, allduck.ducklists[5].status[7]);
                www = new WWW(url_ratemyduck);
                yield return www;
            }

            // Logs the last response received, with the last rating URL, or "??" if every slot was
            // skipped.
            Debug.Log(WWW.UnEscapeURL(www.text) + " " + url_ratemyduck);


            www = new WWW(updatedata.download());
            yield return www;
            Debug.Log(WWW.UnEscapeURL(www.text));

            friendList = fc.GetFriendData();

            LogInButton.SetActive(false);
            StartButton.SetActive(true);

            // Needs a scene object named "xmltext". It shows the line keyed by
            // DialogNPCReadFB.ready.
            GameObject.Find("xmltext").GetComponent<Text>().text = XMLStringTable.getLine(Camera.main.GetComponent<DialogNPCReadFB>().ready, 0);
        }
        /// <summary>
        /// Sets ElneLio.mfb.status to 0 with autofriendlist on, hides both buttons and shows the
        /// connect line. If status later turns negative, Update brings the login button back.
        /// </summary>
        public void OnClickLogIn(){
            ElneLio.mfb.autofriendlist = true;
            ElneLio.mfb.status = 0;
            GameObject.Find("xmltext").GetComponent<Text>().text = XMLStringTable.getLine(Camera.main.GetComponent<DialogNPCReadFB>().connect, 0);
            LogInButton.SetActive(false);
            StartButton.SetActive(false);
        }
        
    }
}
