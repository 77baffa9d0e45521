using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EvteVan.Facebook;
using ZenriTec.LogIn;

/// <summary>
/// Builders of the online screens: the Facebook log-in that syncs the save with the game's server
/// (job 40) and the friend race (job 41). Both talk to the local server through WWW_REDIRECT; the
/// sign-in signs in the user of the settings FB_USER_ID / FB_FRIENDS, and fails
/// when FB_USER_ID is unset. Their data files are in Assets/Online/.
/// </summary>
public static class OnlineScenes
{
    /// <summary>
    /// The log-in screen (the code names no scene: named after its script). The Facebook talk sits
    /// on the camera (FacebookControl, DialogNPCReadFB with the connect / ready lines); Log In signs
    /// in, uploads the save and fetches the friends; Start, once shown, is the talk's Go.
    /// </summary>
    [Scene("LogInInterface")]
    static void LogIn(Play play)
    {
        // A player's game: the developers' Facebook data view (setting_control's code) is off.
        setting_control.facebookdata = false;
        // The save holds a duck (made on the creation screen); a fresh save gets a starter one.
        DuckCreator.loadData();
        if (DuckCreator.duckGroupData.All(d => d == -1)) {
            DuckCreator.currentSelectName = "Quacky";
            DuckCreator.currentSelectHair = 1;
            DuckCreator.currentSelectEye = 1;
            DuckCreator.currentSelectTexture = 1;
            DuckCreator.currentSelectHat = 0;
            DuckCreator.currentSelectcostume = 0;
            DuckCreator.currentSelectBodyColor = "1,0.85,0.2,1";
            DuckCreator.currentSelectEyecolor = "0,0,0,1";
            DuckCreator.currentSelecttextureColor = "1,1,1,1";
            DuckCreator.saveToPlayerPrefs();
        }

        var cam = Kit.Camera();
        cam.AddComponent<FacebookControl>();
        var dialog = cam.AddComponent<DialogNPCReadFB>();
        dialog.xmlfile = Asset("login.xml");
        dialog.xmltag = "area1_npc2";
        dialog.connect = "fb_connect";
        dialog.ready = "fb_ready";
        var canvas = Kit.Obj("Canvas");
        Kit.Text("xmltext", canvas);
        var logIn = Kit.Obj("B LogIn", canvas).AddComponent<Button>();
        var start = Kit.Obj("B Start", canvas).AddComponent<Button>();
        start.onClick.AddListener(dialog.go);
        // The inspector fields are set before the script wakes (its Awake hides StartButton).
        var holder = Kit.Obj("LogIn", canvas);
        holder.SetActive(false);
        var li = holder.AddComponent<LogInInterface>();
        li.LogInButton = logIn.gameObject;
        li.StartButton = start.gameObject;
        holder.SetActive(true);
        logIn.onClick.AddListener(li.OnClickLogIn);

        // The player presses Log In, and Start once it shows.
        play.At(1f, () => { if (logIn.gameObject.activeSelf) logIn.onClick.Invoke(); });
        play.At(3f, () => { if (start.gameObject.activeSelf) start.onClick.Invoke(); });

        Func<Func<string>, Func<string>> here = f => () => Engine.ActiveScene == "LogInInterface" ? f() : null;
        play.Show("says", here(() => Kit.TextOf("Canvas/xmltext")));
        play.Show("signed in", here(() => ElneLio.mfb.id + " (status " + ElneLio.mfb.status + ")"));
        play.Show("log-in button", here(() => logIn.gameObject.activeSelf ? "shown" : "hidden"));
        play.Show("start button", here(() => start.gameObject.activeSelf ? "shown" : "hidden"));
        play.Show("friend list", here(() => li.friendList == null ? null
            : string.Join(", ", li.friendList.FBUsers.Select(u => u.id + ":" + u.name))));
        // The last answer of the server: the download of the player's data after the uploads.
        play.Show("downloaded", here(() => li.StartButton.activeSelf && li.www != null ? Saved(li.www.text) : null));
    }

    /// <summary>
    /// The friend race (DuckManagement.nextScene after the duck is picked): one button per friend
    /// of the FB_friend.* prefs; the player picks the first friend, sees the friend's strongest
    /// duck and races it (Go).
    /// </summary>
    [Scene("onlineselectfriend")]
    static void SelectFriend(Play play)
    {
        // What the town's friend entry leaves (questdetector.fbfrinedclick on the hub): its race
        // list applied, the index its tournamentlist.Start reset, and its rival stats.
        tournamentlist.currentindex = 0;
        tournamentlist.readrunlist = new[] { "area_1_run_1" };
        var map = new tournamentducksetting.mapparam();
        for (int i = 0; i < 6; i++) map.duck[i] = new tournamentducksetting.duckparam();
        tournamentducksetting.currentmapdata = new[] { map };
        tournamentducksetting.sfriendduck = true;
        FriendsUploaded();

        Kit.Camera();
        var canvas = Kit.Obj("Canvas");
        // The friend list panel: a scrolled content holding the template button.
        var panel = Kit.Obj("Panel", canvas);
        var content = Kit.Obj("friendCnt", panel);
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 300);
        var template = Kit.Obj("FriendButton", content);
        template.GetComponent<RectTransform>().localPosition = new Vector3(0, 100, 0);
        template.AddComponent<Image>();
        template.AddComponent<LoadImage>();
        Kit.Text("FriendName", template);
        Kit.Text("Text name", Kit.Obj("BG", Kit.Obj("Player", template)));
        // The friend's ducks, below the list.
        var ducks = Kit.Obj("Duck Panel", canvas);
        Kit.Text("sHeading", ducks);
        Kit.Text("res", ducks);
        Kit.Text("Duck Name", ducks);
        foreach (var n in new[] { "rNumber", "jNumber", "sNumber", "fNumber", "cNumber", "iNumber", "eNumber" }) Kit.Text(n, ducks);
        Kit.Obj("Duck Slot Selected", ducks).AddComponent<Image>().sprite = Art("slot_selected");
        Kit.Obj("Duck Slot Unselected", ducks).AddComponent<Image>().sprite = Art("slot_unselected");
        for (int i = 0; i < 6; i++) {
            Kit.Obj("Duck Slot " + (i + 1), ducks).AddComponent<Image>();
            Kit.Obj("d" + i, ducks);
            Kit.Text("duckname" + i, ducks);
        }
        var ctrl = Kit.Obj("Select Friend").AddComponent<onlineselectfriendCtrl>();

        // The player taps the first friend, then Go once the friend's duck shows.
        play.At(1f, () => {
            var first = content.transform.childCount > 0 ? content.transform.GetChild(0) : null;
            if (first != null) ctrl.click(first.gameObject);
        });
        play.At(2f, () => { if (panel.transform.localPosition.y == -1100) ctrl.go(); });

        Func<Func<string>, Func<string>> here = f => () => Engine.ActiveScene == "onlineselectfriend" ? f() : null;
        play.Show("friends", here(() => string.Join(", ", Enumerable.Range(0, content.transform.childCount)
            .Select(i => content.transform.GetChild(i).gameObject)
            .Select(b => b.name + ":" + Kit.TextOf("Canvas/Panel/friendCnt/" + b.name + "/Player/BG/Text name")
                + (b.GetComponent<Image>().sprite != null ? " (picture loaded)" : " (no picture)")))));
        play.Show("heading", here(() => Kit.TextOf("sHeading")));
        play.Show("strongest duck", here(() => Kit.TextOf("Duck Name")));
        play.Show("levels r/j/s/f/c/i/e", here(() => string.Join(" ", new[] { "r", "j", "s", "f", "c", "i", "e" }.Select(k => Kit.TextOf(k + "Number")))));
        play.Show("friend's ducks", here(() => string.Join(", ", Enumerable.Range(0, 6).Select(i => GameObject.Find("d" + i).transform)
            .Where(d => d.childCount > 0).Select(d => d.name + ": " + d.GetChild(0).name))));
        play.Show("selected slot", here(() => string.Join(" ", Enumerable.Range(1, 6)
            .Where(i => GameObject.Find("Duck Slot " + i).GetComponent<Image>().sprite?.name == "slot_selected"))));
        play.Show("match", () => onlineselectfriendCtrl.matchFacebook + " duck " + onlineselectfriendCtrl.matchID);
        play.Show("gold for a win", () => "" + onlineselectfriendCtrl.gold);
    }

    /// <summary>
    /// The friends played on their own devices and uploaded their saves. Where the server has none
    /// for a friend (a fresh local server), the sample save of Assets/Online is put there as theirs.
    /// </summary>
    static void FriendsUploaded()
    {
        string before = updatedata.id;
        for (int i = 0; i < PlayerPrefs.GetInt("FB_friend.count"); i++) {
            updatedata.id = PlayerPrefs.GetString("FB_friend.id." + i);
            if (new WWW(updatedata.download()).text.Contains("\"nodata\""))
                new WWW(updatedata.upload(Asset("friend_player.json").text, Asset("friend_ducks.json").text));
        }
        updatedata.id = before;
    }

    /// <summary>A download answer of the game's server, read as the friend race reads it: its status, ducks and ratings.</summary>
    static string Saved(string answer)
    {
        var msd = JsonUtility.FromJson<onlineselectfriendCtrl.MOSAVEDATA>(answer);
        var ducks = JsonUtility.FromJson<DuckSaveDataToJson.AllDuckData>(WWW.UnEscapeURL(msd.data02));
        var stats = JsonUtility.FromJson<PlayerData.allduckstatus>(WWW.UnEscapeURL(msd.data01));
        return msd.status + "; ducks " + string.Join(", ", ducks.duckData.Where(d => d.id != "").Select(d => d.id + ":" + d.name))
            + "; stats " + string.Join(" ", stats.ducklists.Where(d => d.duckindex != -1).Select(d => "[" + string.Join(",", d.status) + "]"))
            + "; ratings " + WWW.UnEscapeURL(msd.data03);
    }

    static TextAsset Asset(string file)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Online", file))) { name = file };
    }

    static Sprite Art(string name)
    {
        return Sprite.Create(new Texture2D(120, 120) { name = name }, new Rect(0, 0, 120, 120), new Vector2(0.5f, 0.5f));
    }
}
