using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

/// <summary>
/// Builders of the town hub and the screens around it: NPC talk, trainer menu, minigame picker,
/// settings, intro cutscene and tutorial panel. Their string tables are in Assets/Town/.
/// </summary>
public static class TownScenes
{
    /// <summary>Town 1: quest markers over the race givers, the unlock panels, the free edition's gem timer and panels.</summary>
    [Scene("town1")]
    static void Town1(Play play)
    {
        Kit.Camera();
        var canvas = Kit.Obj("Canvas");
        Kit.Text("Debug", canvas);
        for (int i = 1; i <= 5; i++) {
            var q = Kit.Obj("quest" + i, canvas);
            q.AddComponent<Image>();
            q.AddComponent<uifollow>().shiftY = 1.5f;
        }
        // The map: quest<n> goes to the race giver whose first run ends in n.
        var front = Kit.Obj("front layer start at 9000");
        Kit.Obj("race", front, -5, 0).AddComponent<tournamentlist>().runlist = new[] { "area_1_run_1" };
        Kit.Obj("race", front, 1, -1).AddComponent<tournamentlist>().runlist = new[] { "area_1_run_2" };
        Kit.Obj("tournament", front, 5, 1);
        Kit.Obj("finalrace", front, 7, 2);
        // Sky clouds in two layers (AnimationBG).
        var sky = Kit.Obj("Sky").AddComponent<AnimationBG>();
        sky.BG1Sprite = Art("town/cloud", 800, 200);
        sky.layer1Speed = 0.05f;
        sky.setYLayer1 = true;
        sky.posYLayer1 = 3.5f;
        sky.BG2Sprite = Art("town/hill", 1000, 300);
        sky.layer2Speed = 0.01f;

        Ui("Unlocked Crown", canvas, 0, 800);
        Ui("Unlocked Improved Trainer", canvas, 0, 800);
        Ui("Unlocked Facebook Friend", canvas, 0, 800);
        Ui("keybg", canvas, 0, 0);
        Kit.Obj("Town Panel", canvas).AddComponent<GoogleMobileAdsDemoScript>();
        Ui("Free Ver --- Get Free Gems", canvas, -2000, 0);
        var daily = Ui("Free Ver --- Daily Reward", canvas, -2000, 0);
        Kit.Text("TextFreeGem", daily);
        Kit.Text("TextWatchAds", daily);
        foreach (var n in new[] { "Get 2X Gems", "No Fill", "Wait For Ads", "Get Gems" })
            Kit.Obj(n, daily).transform.localScale = new Vector3(0, 1, 1);
        Kit.Obj("Free Ver --- Cash Shop", canvas).AddComponent<Animator>();
        Kit.Obj("Free Ver --- Heavenlight", canvas);
        Kit.Text("Text", Kit.Obj("Free Ver --- Im Gem", canvas));
        Kit.Text("Refill Timer", canvas);
        var friend = Kit.Obj("B Facebook Friend", canvas).AddComponent<Button>();
        Kit.Obj("No Internet Overlay", canvas).AddComponent<CheckInternet>();

        // The hub: its own race list and rewards are those of the friend race.
        var hub = Kit.Obj("Town");
        hub.AddComponent<tournamentlist>().runlist = new[] { "area_1_run_1" };
        var ducks = hub.AddComponent<tournamentducksetting>();
        ducks.map = new[] { new tournamentducksetting.mapparam() };
        for (int i = 0; i < 6; i++) ducks.map[0].duck[i] = new tournamentducksetting.duckparam();
        ducks.friendduck = true;
        hub.AddComponent<itemlist>().item = new[] { "100" };
        var qd = hub.AddComponent<questdetector>();
        friend.onClick.AddListener(qd.fbfrinedclick);

        // The player closes the unlock panels that show, presses the friend button if there is one,
        // takes the daily gems when they are offered and, when the run starts in the town, goes to
        // the cash shop (come from another scene, the player stays: the shop's Back returns here).
        play.At(1.0f, () => { if (OnScreen("Unlocked Crown")) qd.hidecw(0); });
        play.At(1.5f, () => { if (OnScreen("Unlocked Improved Trainer")) qd.hidecw(1); });
        play.At(2.0f, () => { if (OnScreen("Unlocked Facebook Friend")) qd.hidecw(6); });
        play.At(2.5f, () => Press("B Facebook Friend"));
        offered = null;
        play.EachFrame(() => { if (OnScreen("Free Ver --- Daily Reward")) { offered = (offered == null ? "" : offered + " / ") + Kit.TextOf("TextFreeGem"); qd.getnormalgem(); } });
        if (Engine.FrameCount == 0) play.At(4.0f, qd.gotoCashShop);

        play.Show("quest markers", In("town1", () => string.Join(", ", Enumerable.Range(1, 5).Select(Marker))));
        play.Show("refill timer", In("town1", () => Kit.TextOf("Refill Timer")));
        play.Show("daily reward offered", () => offered);
        play.Show("gems", In("town1", () => Kit.TextOf("Free Ver --- Im Gem/Text")));
        play.Show("unlock panels", In("town1", () => string.Join(", ", new[] { "Unlocked Crown", "Unlocked Improved Trainer", "Unlocked Facebook Friend" }.Select(p => p + (OnScreen(p) ? " shown" : " hidden")))));
        play.Show("no-internet overlay", In("town1", () => GameObject.Find("No Internet Overlay") != null ? "stays" : "removed"));
        play.Show("clouds", In("town1", () => Tiles("backgroundLayer1")));
    }
    static string offered;

    /// <summary>Talk with an NPC before a quest race: the line for DialogNPCRead.xmltag and its portrait; Go picks a duck.</summary>
    [Scene("UI Talk with NPC 2")]
    static void TalkWithNpc2(Play play)
    {
        Kit.Camera();
        var canvas = Kit.Obj("Canvas");
        Kit.Text("xmltext", canvas);
        var npc = Kit.Obj("NPC", canvas).AddComponent<SVGImage>();
        for (int n = 1; n <= 30; n++) Engine.RegisterResource("npctalksvg/Talknpc" + n, new SVGAsset { name = "Talknpc" + n });
        var dialog = Kit.Obj("Dialog", canvas).AddComponent<DialogNPCRead>();
        dialog.xmlfile = Xml("npc_talk.xml");
        play.At(1f, dialog.go);
        play.Show("npc says", In("UI Talk with NPC 2", () => Kit.TextOf("xmltext")));
        play.Show("portrait", In("UI Talk with NPC 2", () => npc.vectorGraphics == null ? "none" : npc.vectorGraphics.name));
    }

    /// <summary>The Facebook variant of the NPC talk: with the developers' Facebook data on, the line shows the sign-in status; Back returns to town.</summary>
    [Scene("DialogNPCReadFB")]
    static void DialogNpcFb(Play play)
    {
        // The settings' developer code turns this on (setting_control.r/l).
        setting_control.facebookdata = true;
        var cam = Kit.Camera();
        cam.AddComponent<FacebookControl>();
        var canvas = Kit.Obj("Canvas");
        Kit.Text("xmltext", canvas);
        Kit.Obj("NPC", canvas);
        Kit.Text("Text", Kit.Obj("Content", canvas), "Log in to race your friends.");
        var dialog = cam.AddComponent<DialogNPCReadFB>();
        dialog.xmlfile = Xml("npc_talk.xml");
        dialog.xmltag = "area1_npc2";
        play.At(1f, dialog.back);
        play.Show("npc says", In("DialogNPCReadFB", () => Kit.TextOf("xmltext")));
    }

    /// <summary>The trainer menu of a town: locks, an activity's description and level, Train for 3 gems, Back.</summary>
    [Scene("selecttrain")]
    static void Trainer(Play play)
    {
        Kit.Camera();
        // The save's unlocked trainings (no script here writes these keys): Run 1 and Fly 1.
        PlayerPrefs.SetString("minigame1", "ok");
        PlayerPrefs.SetString("minigame11", "ok");
        Engine.RegisterResource("shop/Art/GUI/image/Shop_TrainNpc" + selecttrain.currenttown[4], new Texture2D(256, 256) { name = "Shop_TrainNpc" + selecttrain.currenttown[4] });
        var canvas = Kit.Obj("Canvas");
        Kit.Obj("lock", canvas);
        string[] labels = { "", "Run 1", "Run 2", "Run 3", "Run 4", "Run 5", "Swim 8", "Swim 7", "Swim 6", "Swim 4", "Swim 5",
            "Fly 1", "Fly 2", "Fly 3", "Fly 4", "Fly 5", "Climb 1", "Climb 2", "Climb 3", "Climb 4", "Jump 1", "Jump 2", "Jump 3", "Int 1", "Int 2" };
        for (int i = 1; i <= 24; i++) {
            var b = TrainButton("B Minigame " + i, canvas);
            Kit.Obj("IM", b).AddComponent<Image>();
            Kit.Text("Text", b, labels[i]);
        }
        TrainButton("B Train", canvas);
        TrainButton("B Back", canvas);
        Kit.Text("Text Header", canvas);
        Kit.Text("Text Description", canvas);
        Kit.Text("EXP Text", canvas);
        Kit.Obj("Exp Gage", canvas).AddComponent<Image>();
        Kit.Obj("IM Shopkeeper", canvas).AddComponent<Image>().sprite = Art("shop/keeper", 256, 256);
        foreach (var n in new[] { "Wait For Ads", "No Fill", "No Internet", "Get Gems" })
            Kit.Obj(n, canvas).transform.localScale = new Vector3(0, 1, 1);
        Ui("Get Free Gems", canvas, -2000, 0);
        Kit.Text("Text", Kit.Obj("Your Gem", canvas));
        Kit.Obj("analytics").AddComponent<DuckAnalytics>();
        Kit.Obj("Trainer", canvas).AddComponent<DialogTrainerRead>().xmlfile = Xml("trainer.xml");

        // The player taps a locked game, then Run 1, then Train; short of gems, Back.
        play.At(0.5f, () => Press("B Minigame 2"));
        play.At(1.0f, () => Press("B Minigame 1"));
        play.At(1.5f, () => Press("B Train"));
        play.At(2.5f, () => Press("B Back"));
        play.Show("trainer says", In("selecttrain", () => Kit.TextOf("Text Description")));
        play.Show("chosen", In("selecttrain", () => Kit.TextOf("Text Header")));
        play.Show("level", In("selecttrain", () => Kit.TextOf("EXP Text")));
        play.Show("locked", In("selecttrain", () => string.Join(" ", Enumerable.Range(1, 24).Where(i => GameObject.Find("B Minigame " + i).GetComponent<selecttrain>().islock))));
        play.Show("gem balance", () => "" + GemSystem.balance());
        play.Show("get free gems panel", In("selecttrain", () => OnScreen("Get Free Gems") ? "shown" : "hidden"));
    }

    /// <summary>The developers' minigame picker: thirty numbered buttons.</summary>
    [Scene("selectminigamescene")]
    static void MinigamePicker(Play play)
    {
        Kit.Camera();
        var canvas = Kit.Obj("Canvas");
        for (int i = 1; i <= 30; i++) Kit.Obj("" + i, canvas).AddComponent<Button>();
        Kit.Obj("Picker").AddComponent<selectminigamescene>();
        play.At(0.5f, () => Press("Canvas/1"));
    }

    /// <summary>Settings: sound, music and keyboard toggles, then Okay back to the town.</summary>
    [Scene("setting_control")]
    static void Settings(Play play)
    {
        Kit.Camera();
        // The scene that opens the settings names the way back (nothing in the scripts does).
        setting_control.backScene = "town1";
        var canvas = Kit.Obj("Canvas");
        Kit.Obj("Developer mode Activation", canvas).transform.localScale = new Vector3(0, 1, 1);
        Ui("Comfirmation Panel", canvas, 0, -1000);
        var panel = Kit.Obj("Settings", canvas);
        panel.AddComponent<AssignControl>();
        var s = panel.AddComponent<setting_control>();
        s.checking1 = Kit.Obj("check sound effects", canvas);
        s.checking2 = Kit.Obj("check sound music", canvas);
        s.checking3 = Kit.Obj("check keyboard control", canvas);
        s.kb_text = Kit.Text("keyboard control", canvas, "Keyboard control").gameObject;
        play.At(0.5f, () => s.onClick("sound music"));
        play.At(1.0f, () => s.onClick("keyboard control"));
        play.At(1.5f, () => s.onClick("okay"));
        play.Show("check marks", In("setting_control", () => string.Join(", ", new[] { s.checking1, s.checking2, s.checking3 }.Select(c => c.name + (c.activeSelf ? " on" : " off")))));
    }

    /// <summary>The intro cutscene: a tap skips the clip, the next tap goes to town 1 with the starter gems.</summary>
    [Scene("control_cutscene")]
    static void Cutscene(Play play)
    {
        Kit.Camera();
        Kit.Obj("analytics").AddComponent<DuckAnalytics>();
        var clip = Kit.Obj("movie");
        clip.AddComponent<Animator>().Play("intro");
        var hint = Kit.Obj("Tap To Continue");
        hint.AddComponent<Animator>();
        hint.AddComponent<AnimationManage>();
        var cut = Kit.Obj("Cutscene");
        cut.AddComponent<SceneAnalytics>().logData = "intro";
        var cc = cut.AddComponent<control_cutscene>();
        cc.movieClip = clip;
        cc.gemAtStart = 30;
        play.At(0.5f, () => cc.tapScene("town1"));
        play.At(0.8f, () => cc.tapScene("town1"));
        play.Show("tap hint animator speed", In("control_cutscene", () => "" + hint.GetComponent<Animator>().speed));
        play.Show("gems after the cutscene", () => "" + GemSystem.balance());
    }

    /// <summary>A tutorial panel (Climb 4): its lines for keyboard or touch, and the view logged.</summary>
    [Scene("ReadTutorial")]
    static void Tutorial(Play play)
    {
        Kit.Camera();
        Kit.Obj("Control").AddComponent<AssignControl>();
        Kit.Obj("analytics").AddComponent<DuckAnalytics>();
        var panel = Kit.Obj("Tutorial");
        panel.AddComponent<SceneAnalytics>();
        var rt = panel.AddComponent<ReadTutorial>();
        rt.xml = Xml("tutorial_touch.xml");
        rt.xml2 = Xml("tutorial_keyboard.xml");
        rt.tutorialName = "tut_climb4";
        rt.line1 = Kit.Text("line1", panel).gameObject;
        rt.line2 = Kit.Text("line2", panel).gameObject;
        rt.line3 = Kit.Text("line3", panel).gameObject;
        rt.line4 = Kit.Text("line4", panel).gameObject;
        Kit.Obj("String Example").AddComponent<StringExample>().xml = Xml("tutorial_touch.xml");
        play.Show("lines", In("ReadTutorial", () => string.Join(" | ", Enumerable.Range(1, 4).Select(i => Kit.TextOf("Tutorial/line" + i)).Where(t => t != null))));
        play.Show("logged", In("ReadTutorial", () => panel.GetComponent<SceneAnalytics>().logData));
    }

    // ---- helpers of these scenes

    static TextAsset Xml(string file)
    {
        return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Town", file))) { name = file };
    }

    /// <summary>Placeholder art: a blank texture of the given pixel size as a sprite (100 pixels a unit).</summary>
    static Sprite Art(string name, int w, int h)
    {
        return Sprite.Create(new Texture2D(w, h) { name = name }, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
    }

    static GameObject Ui(string name, GameObject parent, float x, float y)
    {
        var go = Kit.Obj(name, parent);
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
        return go;
    }

    static GameObject TrainButton(string name, GameObject parent)
    {
        var b = Kit.Obj(name, parent);
        b.AddComponent<Image>();
        b.AddComponent<Button>();
        b.AddComponent<selecttrain>();
        return b;
    }

    /// <summary>A tap on a button: its onClick runs if the button is there.</summary>
    static void Press(string path)
    {
        var go = GameObject.Find(path);
        var b = go == null ? null : go.GetComponent<Button>();
        if (b != null) b.onClick.Invoke();
    }

    static bool OnScreen(string name)
    {
        var go = GameObject.Find(name);
        return go != null && go.GetComponent<RectTransform>().anchoredPosition == Vector2.zero;
    }

    static string Marker(int i)
    {
        var q = GameObject.Find("quest" + i);
        if (q.transform.localScale.x == 0) return "quest" + i + " hidden";
        var f = q.GetComponent<uifollow>();
        if (f.target == null) return "quest" + i + " unused";
        Vector3 p = q.transform.position;
        return "quest" + i + " at (" + p.x.ToString("0") + "," + p.y.ToString("0") + ") alpha " + q.GetComponent<Image>().color.a.ToString("0.00");
    }

    static string Tiles(string layer)
    {
        var root = GameObject.Find(layer);
        return root == null ? null : string.Join(" ", Enumerable.Range(0, root.transform.childCount).Select(i => root.transform.GetChild(i).name));
    }

    /// <summary>A shown text that is read only while its scene is the active one.</summary>
    static Func<string> In(string scene, Func<string> value)
    {
        return () => Engine.ActiveScene == scene ? value() : null;
    }
}
