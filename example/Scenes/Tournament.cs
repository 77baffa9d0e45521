using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SVGImporter;

/// <summary>
/// Builders of the races: the tournament lobby (team name, the three ducks, start), the race
/// course, the race result with its rewards and the boss race launcher. A tournament plays from
/// the lobby through its three races and their results to the tournament result.
/// </summary>
public static class TournamentScenes
{
    /// <summary>The town 1 tournament (its first race ends in 4: quest 4 of town 1).</summary>
    static readonly string[] TournamentRaces = { "area_1_run_4", "area_1_run_5", "area_1_run_6" };
    static readonly string[] TournamentRewards = { "key1", "ticket2", "300" };

    // Duck levels (0-255) per map, six ducks each: run, swim, climb, jump, intel. The sixth duck
    // is the player's racer (playercount 6), on the top lane.
    static readonly int[][][] Maps = {
        new[] { new[] { 30, 30, 40, 40, 40 }, new[] { 60, 40, 50, 60, 30 }, new[] { 20, 70, 60, 20, 50 },
                new[] { 50, 50, 30, 50, 60 }, new[] { 40, 30, 70, 30, 40 }, new[] { 120, 110, 100, 120, 110 } },
        new[] { new[] { 250, 240, 250, 250, 250 }, new[] { 70, 60, 60, 60, 50 }, new[] { 60, 80, 70, 40, 70 },
                new[] { 80, 60, 50, 70, 60 }, new[] { 50, 70, 80, 60, 50 }, new[] { 120, 110, 100, 120, 110 } },
        new[] { new[] { 90, 80, 90, 80, 90 }, new[] { 100, 90, 80, 90, 80 }, new[] { 80, 100, 90, 70, 100 },
                new[] { 110, 80, 100, 100, 70 }, new[] { 70, 110, 110, 90, 90 }, new[] { 160, 150, 140, 150, 150 } },
    };

    /// <summary>Tournament lobby: the tournament's races, ducks and rewards; Team Name goes to the team-name screen.</summary>
    [Scene("tournamentbotton")]
    static void Lobby(Play play)
    {
        Kit.Camera();
        var canvas = Kit.Obj("Canvas");
        var lobby = canvas.AddComponent<tournamentbotton>();
        var tour = Kit.Obj("tournament");
        Data(tour, TournamentRaces, TournamentRewards);
        Giver("town1", TournamentRaces, TournamentRewards);
        // Team Name (inspector calls): the race list and the ducks' data, then the team-name screen.
        var next = Button("B Team Name", canvas);
        next.onClick.AddListener(tour.GetComponent<tournamentlist>().applylist);
        next.onClick.AddListener(tour.GetComponent<tournamentducksetting>().applydata);
        next.onClick.AddListener(lobby.teamname);
        play.At(0.5f, () => Press("B Team Name"));
        play.Show("tournament races", () => tournamentlist.readrunlist == null ? null : string.Join(" ", tournamentlist.readrunlist));
    }

    /// <summary>Team-name screen: a random team name the player may change, the three ducks of the team, Start.</summary>
    [Scene("tournamentname")]
    static void TeamName(Play play)
    {
        // Played on its own: the tournament as the lobby leaves it.
        if (Engine.FrameCount == 0) {
            var tour = Engine.MakePrefab(Kit.Obj("tournament"));
            Data(tour, TournamentRaces, TournamentRewards);
            Giver("town1", TournamentRaces, TournamentRewards);
            Apply(tour);
        }
        Kit.Camera();
        SeedTeam();
        var canvas = Kit.Obj("Canvas");
        var input = Kit.Obj("teamname", canvas).AddComponent<InputField>();
        for (int k = 1; k <= 3; k++) Kit.Obj("d" + k, canvas, -3 + 3 * k, -2).AddComponent<DuckSpriteManagement>();
        canvas.AddComponent<tournamentname>();
        var lobby = canvas.AddComponent<tournamentbotton>();
        Button("B Random", canvas).onClick.AddListener(lobby.randomname);
        Button("B Start", canvas).onClick.AddListener(lobby.startrace);

        var names = new List<string>();
        play.EachFrame(() => { if (input != null && input.text != "" && (names.Count == 0 || names.Last() != input.text)) names.Add(input.text); });
        play.At(0.5f, () => Press("B Random"));
        play.At(1.0f, () => input.text = "Mighty Mallards");
        play.At(1.5f, () => Press("B Start"));

        play.Show("team names", () => string.Join(" -> ", names));
        play.Show("team", () => tournamentbotton.currentteam);
        play.Show("team ducks", When(play, () => string.Join("; ", Enumerable.Range(1, 3).Select(k => Look(GameObject.Find("Canvas/d" + k))))));
        play.Show("race 1 run levels " + string.Join(" ", Maps[0].Select(d => d[0])) + " as speeds at the start",
            () => tournamentducksetting.currentmapdata == null ? null : Speeds(0));
    }

    /// <summary>A race course: countdown, then jump pad, wall, water and warp zones, then the finish line.</summary>
    [Scene("area_1_run_1"), Scene("area_1_run_2"), Scene("area_1_run_4"), Scene("area_1_run_5"), Scene("area_1_run_6")]
    [Scene("area_2_run_1"), Scene("area_2_run_2"), Scene("area_3_run_1"), Scene("area_3_run_2")]
    [Scene("area_4_run_1"), Scene("area_4_run_2"), Scene("area_5_run_1"), Scene("area_5_run_2"), Scene("area_5_run_5")]
    static void Race(Play play)
    {
        // Played on its own: the race is a town's quest race, as the town and the duck select leave it.
        if (Engine.FrameCount == 0) {
            var giver = Engine.MakePrefab(Kit.Obj("race"));
            Data(giver, new[] { play.Scene }, new[] { "150" });
            Giver("town" + play.Scene.Split('_')[1], new[] { play.Scene }, new[] { "150" });
            Apply(giver);
            tournamentlist.getnextrace();
        }
        string race = "race " + tournamentlist.currentindex + " ";
        RacePrefabs();
        var cam = Kit.Camera();
        var start = Kit.Obj("start point");
        cam.AddComponent<CameraClass>();
        var racers = cam.AddComponent<RacePlayerClass>();
        racers.startpoint = start;
        racers.playercount = 6;

        // The zones stand over every lane (racers are stacked 1 apart from the start point up).
        var jump = Kit.Box("jump pad", 5.5f, 5, 1, 12, true).AddComponent<JumpTrigger>();
        jump.jumpDelay = 0.5f;
        jump.jumpPower = 8;
        jump.jumpSpeed = 5;
        jump.jumpSpeedDuration = 1;
        Kit.Box("wall", 12.25f, 3, 0.5f, 8, true).AddComponent<WallTigger>();
        var water = Kit.Box("water", 20, 5, 6, 12, true).AddComponent<WaterTrigger>();
        water.gravityenter = 0.5f;
        water.gravityexit = 2;
        var warp = Kit.Box("warp", 27.5f, 5, 1, 12, true).AddComponent<WarpTrigger>();
        warp.warpDelay = 1;
        warp.warpTo = Kit.Obj("warp exit", null, 33, 0);
        Kit.Box("finish line", 40.5f, 5, 1, 12, true).AddComponent<RunChecker>();

        // Unity's part: contact with the course. A racer lands on its lane (the start point's height
        // plus its spawn index) and, once warped, on the warp exit's height.
        var warped = new HashSet<PlayerClass>();
        play.EachFrame(() => {
            foreach (var pc in UnityEngine.Object.FindObjectsOfType<PlayerClass>()) {
                if (pc.warp) warped.Add(pc);
                float ground = warped.Contains(pc) ? pc.warpto.transform.position.y : start.transform.position.y + pc.duckindex;
                var rb = pc.GetComponent<Rigidbody2D>();
                if (pc.wall || rb.velocity.y > 0 || pc.transform.position.y > ground) continue;
                pc.transform.position = new Vector3(pc.transform.position.x, ground, pc.transform.position.z);
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }
        });
        // Unity's part: a warp effect's animation event removes it when its clip (1 s) has played.
        play.EachFrame(() => {
            foreach (var w in UnityEngine.Object.FindObjectsOfType<WarpAnimate>())
                if (w.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) w.RemoveSelfEX();
        });
        // What each racer's picture acts, the countdowns' states and the warp effects, in order.
        var log = new Dictionary<PlayerClass, List<string>>();
        var counts = new Dictionary<string, List<string>> { { "start", new List<string>() }, { "end", new List<string>() } };
        var fx = new HashSet<WarpAnimate>();
        Action track = () => {
            foreach (var pc in UnityEngine.Object.FindObjectsOfType<PlayerClass>()) if (!log.ContainsKey(pc)) log[pc] = new List<string>();
            foreach (var kv in log) Add(kv.Value, Doing(kv.Key));
            var holder = GameObject.Find("CCCCC");
            if (holder != null) {
                Add(counts["start"], State(holder.transform.GetChild(0).gameObject));
                Add(counts["end"], State(holder.transform.GetChild(1).gameObject));
            }
            fx.UnionWith(UnityEngine.Object.FindObjectsOfType<WarpAnimate>());
        };
        play.EachFrame(track);
        // The player taps boost during the countdown, after the start and once more.
        var boosts = new List<string>();
        foreach (float t in new[] { 3f, 7f, 9f })
            play.At(t, () => {
                float before = raceui.racespeedup;
                GameObject.Find("UIx").GetComponent<raceui>().pndown();
                boosts.Add(t + " s: " + (raceui.racespeedup != before ? "boost (" + (GameObject.Find("boost") != null ? "vfx shown" : "no vfx") + ")" : "nothing"));
            });

        play.Show(race + "scene", When(play, () => play.Scene));
        play.Show(race + "countdowns", () => "start " + string.Join(" > ", counts["start"]) + "; end " + string.Join(" > ", counts["end"]));
        play.Show(race + "boost taps", () => string.Join(", ", boosts));
        foreach (var n in new[] { "YOU", "DUCK 1", "DUCK 2", "DUCK 3", "DUCK 4", "DUCK 5" })
            play.Show(race + n, () => { var pc = log.Keys.FirstOrDefault(p => (object)p != null && p.playername == n); if ((object)pc == null) return null; track(); return string.Join(", ", log[pc]); });
        play.Show(race + "warp effects", () => fx.Count + " shown, " + fx.Count(f => f == null) + " removed by their animation event");
        play.Show(race + "racers (picture: run/swim/climb speeds)", () => string.Join(", ", log.Keys.Where(p => (object)p != null && p.duck != null)
            .Select(p => p.playername + " (" + p.picture.name + "): " + P(p.duck.run) + "/" + P(p.duck.swim) + "/" + P(p.duck.climb))));
        play.Show(race + "camera", When(play, () => {
            var you = UnityEngine.Object.FindObjectsOfType<PlayerClass>().First(p => p.playername == "YOU").transform.position;
            var c = Camera.main.transform.position;
            return "at " + P(c.x) + "," + P(c.y) + (Math.Abs(c.x - you.x) < 0.1f && Math.Abs(c.y - you.y) < 0.1f ? " on YOU" : " away from YOU");
        }));
        play.Show(race + "finish order", () => RunChecker.ducllist == null ? null : string.Join(", ", RunChecker.ducllist.Where(d => d != null).Select(d => log.Keys.First(p => (object)p != null && p.picture == d).playername)));
        play.Show(race + "team ranks", () => string.Join(" ", tournamentducksetting.teamrank));
    }

    /// <summary>Race result: rank and result texts, the rewards of a win, Continue.</summary>
    [Scene("raceresult")]
    static void RaceResult(Play play)
    {
        // Played on its own: town 2's quest 1 race (area_2_run_1) has just been won.
        if (Engine.FrameCount == 0) {
            RacePrefabs();
            var giver = Engine.MakePrefab(Kit.Obj("race"));
            Data(giver, new[] { "area_2_run_1" }, new[] { "key2", "ticket3", "250" });
            Giver("town2", new[] { "area_2_run_1" }, new[] { "key2", "ticket3", "250" });
            Apply(giver);
            tournamentlist.currentindex = 1;
            tournamentducksetting.teamrank = new[] { 1, 6, 6 };
            RunChecker.ducllist = new GameObject[6];
            for (int i = 0; i < 6; i++) RunChecker.ducllist[i] = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("tool/duck_rotate_able"));
        }
        string race = "result " + tournamentlist.currentindex + " ";
        Kit.Camera();
        var canvas = Kit.Obj("Canvas");
        Kit.Text("Text Position", canvas);
        Kit.Text("Text Result", canvas);
        Kit.Text("Text", Kit.Obj("Im Coin", canvas));
        for (int i = 0; i < 6; i++) Kit.Obj("Camera (" + i + ")").AddComponent<Camera>();
        var res = canvas.AddComponent<raceres>();
        res.winsound = Engine.MakePrefab(Kit.Obj("win sound"));
        res.losesound = Engine.MakePrefab(Kit.Obj("lose sound"));
        Button("B Continue", canvas).onClick.AddListener(res.conclick);
        play.At(1.5f, () => Press("B Continue"));

        play.Show(race + "position", When(play, () => Kit.TextOf("Text Position")));
        play.Show(race + "result", When(play, () => Kit.TextOf("Text Result")));
        play.Show(race + "coins won", When(play, () => Kit.TextOf("Im Coin/Text")));
        play.Show(race + "ducks on the podium cameras", When(play, () => "" + Enumerable.Range(0, 6).Count(i => GameObject.Find("Camera (" + i + ")").transform.childCount > 0)));
        play.Show(race + "key presented", When(play, () => raceres.presentkey));
    }

    /// <summary>Boss race launcher: sets the duck select's routing, the race and its rewards, and opens the duck select.</summary>
    [Scene("extrarace")]
    static void ExtraRace(Play play)
    {
        Kit.Camera();
        var boss = Kit.Obj("boss race");
        Data(boss, new[] { "area_5_run_5" }, new[] { "key3", "1000" }, 2);
        boss.AddComponent<extrarace>();
        play.Show("duck select", () => "from town " + ScrollByPointer.comefromtown + ", save " + DuckManagement.selectSaveIndex
            + ", next " + DuckManagement.nextScene + ", back " + DuckManagement.backScene + ", event " + DuckManagement.sceneEvent);
        play.Show("race giver", () => "town " + raceres.town + ", quest " + raceres.index + ", boss " + raceres.boss
            + ", rewards " + string.Join(" ", itemlist.items) + ", race index " + tournamentlist.currentindex);
        play.Show("boss run speeds (levels " + string.Join(" ", Maps[2].Select(d => d[0])) + ")",
            () => tournamentducksetting.currentmapdata == null ? null : Speeds(0));
    }

    // ---- shared pieces

    /// <summary>A race giver's components: its race list, the ducks of each race, its rewards.</summary>
    static void Data(GameObject go, string[] runlist, string[] items, int firstmap = 0)
    {
        go.AddComponent<tournamentlist>().runlist = runlist;
        go.AddComponent<tournamentducksetting>().map = runlist.Select((r, i) => Map(Maps[(firstmap + i) % Maps.Length])).ToArray();
        go.AddComponent<itemlist>().item = items;
    }

    /// <summary>A giver's lists applied, as its components' Start and the scene that opens the race leave them.</summary>
    static void Apply(GameObject giver)
    {
        giver.GetComponent<tournamentlist>().applylist();
        giver.GetComponent<tournamentducksetting>().applydata();
        tournamentlist.currentindex = 0;
        tournamentducksetting.teamrank = new[] { 6, 6, 6 };
    }

    /// <summary>The statics a town leaves when it hands a race to the duck select (as questdetector does).</summary>
    static void Giver(string town, string[] runlist, string[] items)
    {
        raceres.town = town;
        raceres.index = runlist[0].Substring(runlist[0].Length - 1);
        raceres.boss = false;
        itemlist.items = items;
        onlineselectfriendCtrl.gold = 0;
    }

    static tournamentducksetting.mapparam Map(int[][] levels)
    {
        var m = new tournamentducksetting.mapparam();
        for (int i = 0; i < levels.Length; i++) {
            int[] l = levels[i];
            m.duck[i] = new tournamentducksetting.duckparam { run = l[0], swim = l[1], climb = l[2], fly = l[0], jump = l[3], intel = l[4] };
        }
        return m;
    }

    /// <summary>The racers, the race UI and countdowns, and the effects, as Resources prefabs.</summary>
    static void RacePrefabs()
    {
        var player = Kit.Box("player", 0, 0, 0.8f, 0.8f);
        player.tag = "Player";
        Kit.Body(player, 2f);
        player.AddComponent<PlayerClass>();
        Engine.RegisterResource("tool/player", Engine.MakePrefab(player));
        var duck = Kit.Obj("duck_rotate_able");
        duck.AddComponent<Animator>();
        Engine.RegisterResource("tool/duck_rotate_able", Engine.MakePrefab(duck));

        var ui = Kit.Obj("UI Race");
        ui.AddComponent<raceui>();
        Kit.Obj("Quit Comfirmation Panel", ui, 0, -800);
        Engine.RegisterResource("tounament prf/UI Race", Engine.MakePrefab(ui));
        var fade = Kit.Obj("fadeblack");
        fade.AddComponent<Image>().color = Color.black;
        Engine.RegisterResource("tounament prf/fadeblack", Engine.MakePrefab(fade));
        Engine.RegisterResource("tounament prf/countDown_start_obj", Countdown("countDown_start_obj", "countdown_light_outSVG"));
        Engine.RegisterResource("tounament prf/countDown_end_obj", Countdown("countDown_end_obj", "countdown_light_yellowSVG"));

        var tp = Kit.Obj("VFX_teleport");
        tp.AddComponent<Animator>();
        tp.AddComponent<WarpAnimate>();
        Engine.RegisterResource("tounament prf/VFX_teleport", Engine.MakePrefab(tp));
        var aura = Kit.Obj("VFX_teleport_aura");
        aura.AddComponent<Animator>();
        Engine.RegisterResource("tounament prf/VFX_teleport_aura", Engine.MakePrefab(aura));
        Engine.RegisterResource("tounament prf/vfx_boost", Engine.MakePrefab(Kit.Obj("vfx_boost")));
    }

    static GameObject Countdown(string name, string light)
    {
        var c = Kit.Obj(name);
        c.AddComponent<Animator>();
        foreach (var part in new[] { "countdown_panel_bgSVG", light, "countdown_3SVG" }) Kit.Obj(part, c).AddComponent<SVGRenderer>();
        return Engine.MakePrefab(c);
    }

    /// <summary>The first three saved ducks of the team, when the save has none yet, and their art.</summary>
    static void SeedTeam()
    {
        string[][] looks = { new[] { "Puddles", "2", "1", "0", "0", "1,0.85,0.2,1" }, new[] { "Ripple", "1", "0", "3", "0", "0.9,0.9,0.9,1" }, new[] { "Splash", "3", "0", "0", "2", "0.6,0.8,1,1" } };
        DuckCreator.loadData();
        for (int i = 0; i < 3; i++) {
            if (DuckCreator.duckGroupData[i] != -1) continue;
            DuckCreator.currentSelectName = looks[i][0];
            DuckCreator.currentSelectEye = int.Parse(looks[i][1]);
            DuckCreator.currentSelectHat = int.Parse(looks[i][2]);
            DuckCreator.currentSelectHair = int.Parse(looks[i][3]);
            DuckCreator.currentSelectcostume = int.Parse(looks[i][4]);
            DuckCreator.currentSelectBodyColor = looks[i][5];
            DuckCreator.currentSelectTexture = 1;
            DuckCreator.currentSelectEyecolor = "";
            DuckCreator.currentSelecttextureColor = "";
            DuckCreator.saveToPlayerPrefs();
        }
        for (int n = 1; n <= 6; n++)
            foreach (var p in new[] { "duck_texture/duck_texture" + n, "duck_costume/duck_costume" + n, "duck_eye/duck_eye" + n + "_back",
                "duck_eye/duck_eye" + n + "_front", "duck_hair/duck_hair" + n, "duck_hat/duck_hat" + n })
                Engine.RegisterResource("duck_animator/" + p, new Texture2D(256, 256) { name = p.Substring(p.IndexOf('/') + 1) });
    }

    // ---- what the print-out shows

    static string Look(GameObject d)
    {
        var parts = Parts(d);
        return d.name + " x" + P(d.transform.localScale.x) + ": " + string.Join(" ", parts);
    }

    static IEnumerable<string> Parts(GameObject d)
    {
        for (int i = 0; i < d.transform.childCount; i++) {
            var c = d.transform.GetChild(i).gameObject;
            if (!c.activeSelf) continue;
            var sr = c.GetComponent<SpriteRenderer>();
            yield return c.name == "body" ? "body " + P(sr.color.r) + "," + P(sr.color.g) + "," + P(sr.color.b) : sr.sprite == null ? c.name : sr.sprite.name;
        }
    }

    static string Doing(PlayerClass pc)
    {
        var act = pc.picture.GetComponent<DuckSpriteAnimationControl>();
        return act == null ? "stand" : act.acting.ToString();
    }

    static void Add(List<string> l, string s) { if (l.Count == 0 || l.Last() != s) l.Add(s); }

    static string State(GameObject countdown)
    {
        return countdown.transform.localScale == Vector3.zero ? "hidden" : countdown.GetComponent<Animator>().speed == 0 ? "frozen" : "playing";
    }

    static string Speeds(int map)
    {
        return string.Join(" ", tournamentducksetting.currentmapdata[map].duck.Select(d => d.run.ToString("0.00", CultureInfo.InvariantCulture)));
    }

    static string P(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

    static Func<string> When(Play play, Func<string> f) { return () => Engine.ActiveScene == play.Scene ? f() : null; }

    static Button Button(string name, GameObject parent) { return Kit.Obj(name, parent).AddComponent<Button>(); }

    static void Press(string name) { GameObject.Find(name).GetComponent<Button>().onClick.Invoke(); }
}
