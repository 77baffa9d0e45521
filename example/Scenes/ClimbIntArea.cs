using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Builders of the climb minigames, Int 2 and the Area 6 final chase.</summary>
public static class ClimbIntAreaScenes
{
    /// <summary>Climb 1: the duck climbs a pole at x 0; comets and coins fly across from the sides.</summary>
    [Scene("climbing_1")]
    static void Climbing1(Play play)
    {
        var cam = Kit.Camera();
        Kit.Obj("groundbox", cam, 0, -8);
        Kit.Hud(play);
        var system = Kit.Obj("EventSystem");
        var gs = system.AddComponent<Climbing_1_GameSystem>();
        gs.delayBuildComet = 2.5f;
        gs.reduceDelayBuildComet = 0.05f;
        gs.minDelayBuildComet = 0.8f;
        gs.startSpeedComet = 3f;
        gs.increaseSpeedComet = 0.2f;
        gs.maxSpeedComet = 3f;
        gs.coinDorpRate = 90;
        gs.coinSpeed = 3f;
        gs.delayRandomDropCoin = 0.5f;
        gs.expPerHeight = 0.1f;
        gs.duckSpeed = 2;
        gs.canvas = Kit.Obj("Canvas");
        gs.LT = Kit.Obj("LT", cam, 0, 3);
        gs.LB = Kit.Obj("LB", cam, 0, -3);
        gs.RT = Kit.Obj("RT", cam, 0, 3);
        gs.RB = Kit.Obj("RB", cam, 0, -3);
        var pole = Kit.Box("pole", 0, 0, 0.3f, 6.42f);
        pole.AddComponent<Climbing_1_Pole>();
        gs.polePref = Engine.MakePrefab(pole);
        Kit.Box("pole1", 0, -6.42f, 0.3f, 6.42f).AddComponent<Climbing_1_Pole>();
        Kit.Box("pole2", 0, 0, 0.3f, 6.42f).AddComponent<Climbing_1_Pole>();
        var comet = Kit.Box("comet", 0, 0, 0.8f, 0.8f, true);
        Kit.Body(comet, 0f, true);
        comet.AddComponent<Climbing_1_Obstacle>().symbol = Kit.Obj("symbol", comet);
        comet.AddComponent<Climbing_1_Properties>().type = "obstacle";
        gs.cometPref = Engine.MakePrefab(comet);
        var coin = Kit.Box("coin", 0, 0, 0.6f, 0.6f, true);
        Kit.Body(coin, 0f, true);
        coin.AddComponent<Climbing_1_Obstacle>();
        coin.AddComponent<Climbing_1_Properties>().type = "coin";
        coin.AddComponent<CoinReuse>().collectorObject = "duck";
        gs.coinPref = Engine.MakePrefab(coin);

        var duck = Kit.Box("duck", 0, -2.52f, 0.8f, 0.8f);
        Kit.Body(duck, 4f, true);
        duck.AddComponent<DuckSpriteAnimationControl>();
        duck.AddComponent<Climbing_1_Control>().system = system;
        gs.duck = duck;
        // For 12 s the player climbs, steering away from a comet coming at the duck's height and
        // toward a coming coin; then holds still.
        Thumb(play, () => {
            if (duck == null || play.Time > 12f) return 0;
            var d = duck.transform.position;
            bool atBottom = d.y < Math.Max(-2.4f, cam.transform.position.y - 3f);
            var coming = UnityEngine.Object.FindObjectsOfType<Climbing_1_Obstacle>()
                .Where(o => (o.transform.position.x - d.x) * o.transform.localScale.x < 0 && Math.Abs(o.transform.position.x - d.x) < 7)
                .OrderBy(o => Math.Abs(o.transform.position.x - d.x)).ToList();
            var comet = coming.FirstOrDefault(o => o.GetComponent<Climbing_1_Properties>().type == "obstacle" && Math.Abs(o.transform.position.y - d.y) < 1.3f);
            if (comet != null) return comet.transform.position.y > d.y && !atBottom ? -1 : 1;
            var coin = coming.FirstOrDefault(o => o.GetComponent<Climbing_1_Properties>().type == "coin");
            return coin == null ? 1 : Math.Abs(coin.transform.position.y - d.y) < 0.2f ? 0 : Math.Sign(coin.transform.position.y - d.y);
        });
        Coins(play);
        Highest(play, duck);
        play.Show("climb exp", () => "" + AccessData.getExp(AccessData.typeEXP.expClimb));
    }

    /// <summary>
    /// Climb 3: vines 8 high stacked upward, each with a path from its foot to its top, a way-end
    /// at the top, spikes and coins left or right of it. The duck rides the paths turned upright,
    /// so flipping its y scale moves its body (DuckMaster) to the other side of the vine.
    /// </summary>
    [Scene("climbing_3")]
    static void Climbing3(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        var system = Kit.Obj("EventSystem");
        var gs = system.AddComponent<climbing_3_system>();
        gs.chanceSpawnSpikeStart = 50;
        gs.maxChanceSpawnSpike = 90;
        gs.increaseChanceSpawnSpike = 5;
        gs.timeIncreaseChanceSpawnSpike = 2;
        gs.chanceSpawnCoinStart = 60;
        gs.maxChanceSpawnCoin = 90;
        gs.increaseChanceSpawnCoin = 5;
        gs.timeIncreaseChanceSpawnCoin = 2;
        gs.duckSpeedStart = 3;
        gs.increaseDuckSpeed = 0.2f;
        gs.timeIncreaseDuckSpeed = 2;
        gs.expPerSecond = 2;
        var vines = new GameObject[10];
        for (int i = 0; i < 10; i++)
            vines[i] = Engine.MakePrefab(Vine("vinef" + (i + 1), 0, new[] { i % 2 == 0 ? 1 : -1, i % 3 == 0 ? 1 : -1, i % 4 < 2 ? -1 : 1 }));
        gs.vinef1 = vines[0]; gs.vinef2 = vines[1]; gs.vinef3 = vines[2]; gs.vinef4 = vines[3]; gs.vinef5 = vines[4];
        gs.vinef6 = vines[5]; gs.vinef7 = vines[6]; gs.vinef8 = vines[7]; gs.vinef9 = vines[8]; gs.vinef10 = vines[9];
        Vine("vine1", 8, new int[0]);
        Vine("vine2", 16, new[] { 1, -1, 1 });
        gs.fx = Kit.Obj("fx");
        gs.fx.AddComponent<Animator>();
        gs.fx.AddComponent<climbing_3_fx>();

        var duck = Kit.Box("duck", 0, 0, 0.4f, 0.4f);
        Kit.Body(duck, 1f, true);
        duck.transform.rotation = Quaternion.Euler(0, 0, 90);
        duck.AddComponent<SWS.splineMove>();
        var master = Kit.Box("DuckMaster", 0, 0, 0.6f, 0.6f, false, duck);
        master.transform.localPosition = new Vector3(0, -0.6f, 0);
        gs.duck = duck;
        // For 12 s the player flips away from a spike coming up on the duck's side, then stops
        // paying attention.
        float lastFlip = 0;
        play.EachFrame(() => {
            if (master == null || play.Time > 12f || play.Time - lastFlip < 0.2f) return;
            var m = master.transform.position;
            bool danger = UnityEngine.Object.FindObjectsOfType<climbing_3_Spike>().Any(s => {
                var p = s.transform.position;
                return p.y > m.y && p.y - m.y < 1.2f && Math.Sign(p.x - duck.transform.position.x) == Math.Sign(m.x - duck.transform.position.x);
            });
            if (danger) {
                lastFlip = play.Time;
                play.Key(play.Time, KeyCode.Space, 0.04f);
            }
        });
        Coins(play);
        Highest(play, duck);
        int flips = 0;
        float side = 1;
        play.Show("flips", () => {
            if (duck == null) return null;
            if (duck.transform.localScale.y != side) { flips++; side = duck.transform.localScale.y; }
            return "" + flips;
        });
        play.Show("duck side", () => master == null ? null : (master.transform.position.x < duck.transform.position.x ? "left" : "right"));
        play.Show("climb exp", () => "" + AccessData.getExp(AccessData.typeEXP.expClimb));
    }

    /// <summary>A vine whose top is at y top: its collider spans 8 down from its pivot.</summary>
    static GameObject Vine(string name, float top, int[] spikeSides)
    {
        var vine = Kit.Obj(name, null, 0, top);
        var box = vine.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.3f, 8f);
        box.offset = new Vector2(0, -4f);
        var path = Kit.Obj("path", vine, 0, top);
        var pm = path.AddComponent<SWS.PathManager>();
        pm.waypoints = new[] { Kit.Obj("foot", path, 0, top - 8).transform, Kit.Obj("top", path, 0, top).transform };
        vine.AddComponent<climbing_3_vine>().pathManage = pm;
        Kit.Box("wayend", 0, top - 0.2f, 0.4f, 0.4f, true, vine).AddComponent<climbing_3_WayEnd>();
        for (int i = 0; i < spikeSides.Length; i++) {
            Kit.Box("spike", spikeSides[i] * 0.6f, top - 6.5f + i * 2.5f, 0.5f, 0.5f, true, vine).AddComponent<climbing_3_Spike>();
            var coin = Kit.Box("coin", -spikeSides[i] * 0.6f, top - 5.5f + i * 2.5f, 0.4f, 0.4f, true, vine);
            coin.AddComponent<climbing_3_coin>();
            coin.AddComponent<CoinReuse>().collectorObject = "DuckMaster";
        }
        return vine;
    }

    /// <summary>
    /// Climb trunk (climb3cam): the camera raises the player up a trunk of line segments; after the
    /// first 3 s each tap rolls the view and lets hazards slide across the trunk.
    /// </summary>
    [Scene("climb2")]
    static void Climb2(Play play)
    {
        var cam = Kit.Camera();
        var c3 = cam.AddComponent<climb3cam>();
        var player = Kit.Box("player", 0, 0, 0.8f, 0.8f);
        Kit.Body(player, 0f, true);
        c3.player = player;
        Kit.Obj("tree", null, 0, -50).AddComponent<LineRenderer>().enabled = false;
        Kit.Obj("treetop");
        Kit.Obj("point", null, 0, -50).AddComponent<climb3point>();
        var move = Kit.Box("move", 100, -50, 1f, 1f, true);
        move.AddComponent<SpriteRenderer>();
        move.AddComponent<climb3move>();
        // The player taps left and right by turns; a tap counts only while the view waits.
        for (int i = 0; i < 200; i++) {
            bool right = i % 2 == 0;
            play.At(3.5f + i * 0.5f, () => { if (right) c3.rclick(); else c3.lclick(); });
        }
        Highest(play, player);
        var hazards = new System.Collections.Generic.HashSet<climb3move>();
        play.Show("hazards sent", () => {
            hazards.UnionWith(UnityEngine.Object.FindObjectsOfType<climb3move>().Where(m => m.a != null));
            return "" + hazards.Count;
        });
        play.Show("view roll", () => cam == null ? null : c3.cangle.ToString("0"));
    }

    /// <summary>Climb 4: the duck hangs on a rope from bpoint (0,-4) to apoint (0,4); warned bullets and coins fly across.</summary>
    [Scene("climb4")]
    static void Climb4(Play play)
    {
        var cam = Kit.Camera();
        var c4 = cam.AddComponent<climb4cam>();
        c4.shootdelay = 1.2f;
        c4.shootspeedpersec = 0.05f;
        c4.shootfastest = 0.5f;
        c4.coinrate = 50;
        c4.swingpertime = 0.1f;
        c4.scorePerSec = 3;
        c4.movespeed = 30;
        Kit.Hud(play);
        Kit.Obj("Canvas");
        var player = Kit.Box("player", 0, 0, 0.8f, 0.8f);
        Kit.Body(player, 0f);
        player.AddComponent<DuckSpriteAnimationControl>();
        // The rope drawn from its top to the duck hanging on it.
        var rope = Kit.Obj("apoint", null, 0, 4);
        rope.AddComponent<DistanceJoint2D>().connectedBody = player.GetComponent<Rigidbody2D>();
        var line = rope.AddComponent<LineRenderer>();
        rope.AddComponent<drawLineAToB>();
        Kit.Obj("bpoint", null, 0, -4);
        for (int i = 5; i <= 7; i++) Kit.Obj("chain " + i, null, 0, i - 6);
        Kit.Obj("wc", null, 0, 50).AddComponent<SpriteRenderer>();
        Kit.Obj("w", null, 0, 50).AddComponent<SpriteRenderer>();
        var coin = Kit.Box("coin master", 50, 50, 0.6f, 0.6f, true);
        Kit.Body(coin, 0f);
        coin.AddComponent<CoinReuse>().collectorObject = "player";
        Kit.Body(Kit.Box("bullet master", 60, 50, 0.6f, 0.3f, true), 0f);
        // For 15 s the player moves off the height of a bullet warning or a coming bullet (across it
        // when at the rope's end) and to that of a coin warning or coming coin; then holds still.
        Thumb(play, () => {
            if (player == null || play.Time > 15f) return 0;
            float y = player.transform.position.y, x = player.transform.position.x;
            var warns = UnityEngine.Object.FindObjectsOfType<climb4cam.c4warn>();
            var threats = warns.Where(w => w.name == "w").Select(w => w.transform.position.y)
                .Concat(UnityEngine.Object.FindObjectsOfType<climb4cam.c4dead>()
                    .Where(b => (b.transform.position.x - x) * b.GetComponent<Rigidbody2D>().velocity.x < 0).Select(b => b.transform.position.y))
                .Where(ty => Math.Abs(ty - y) < 1.2f).ToList();
            if (threats.Count > 0) {
                float ty = threats.Average();
                int away = ty > y ? -1 : 1;
                bool atEnd = away > 0 && c4.moveposition > 85 || away < 0 && c4.moveposition < 15;
                return !atEnd ? away : Math.Abs(ty - y) < 0.6f ? -away : 0;
            }
            var coin = warns.Where(w => w.name == "wc").Select(w => w.transform)
                .Concat(UnityEngine.Object.FindObjectsOfType<climb4cam.c4out>().Where(c => c.name == "coin"
                    && (c.transform.position.x - x) * c.GetComponent<Rigidbody2D>().velocity.x < 0).Select(c => c.transform))
                .OrderBy(c => Math.Abs(c.position.x - x)).FirstOrDefault();
            return coin == null || Math.Abs(coin.position.y - y) < 0.2f ? 0 : Math.Sign(coin.position.y - y);
        });
        Coins(play);
        play.Show("rope position", () => c4 == null ? null : c4.moveposition.ToString("0"));
        play.Show("rope line drawn to the duck", () => player == null ? null : "" + (line.GetPosition(1) == player.transform.position));
        play.Show("climb exp", () => "" + AccessData.getExp(AccessData.typeEXP.expClimb));
    }

    /// <summary>Climb 6: six lanes at x -2.5..2.5; the duck rides with the camera, 3 below its centre.</summary>
    [Scene("climbing_6")]
    static void Climbing6(Play play)
    {
        var cam = Kit.Camera();
        Kit.Hud(play);
        var system = Kit.Obj("EventSystem");
        var gs = system.AddComponent<climbing_6_System>();
        gs.speedStart = 0.04f;
        gs.increaseSpeed = 0.01f;
        gs.timeIncreaseSpeed = 3f;
        gs.expPerSecond = 2f;
        Kit.Box("pole1", 0, 0, 6f, 10f);
        var pole = Kit.Box("pole", 0, 10, 6f, 10f);
        pole.AddComponent<climbing_6_Pole>();
        gs.polef = Engine.MakePrefab(pole);
        var obs = Kit.Box("obstacle", 0, 0, 0.6f, 0.6f, true);
        obs.AddComponent<climbling_6_Obstacle>();
        gs.obsf = Engine.MakePrefab(obs);
        for (int i = 1; i <= 6; i++) Kit.Obj("area" + i, null, i - 3.5f, -3);
        var duck = Kit.Obj("duck", cam, -0.5f, -3);
        Kit.Body(duck, 1f, true);
        Kit.Box("DuckMaster", -0.5f, -3, 0.6f, 0.6f, false, duck);
        gs.duck = duck;
        // The player moves two lanes one way, then two lanes back, and so on.
        for (int i = 0; i < 100; i++) {
            string id = i % 4 < 2 ? "L" : "R";
            play.At(1f + i * 1.5f, () => gs.onClick(id));
        }
        // The lanes the duck reached (lane i stands at x i - 3.5), in order.
        var lanes = new List<int>();
        play.EachFrame(() => {
            int lane = duck == null ? 0 : Enumerable.Range(1, 6).FirstOrDefault(i => Math.Abs(duck.transform.position.x - (i - 3.5f)) <= 0.1f);
            if (lane != 0 && (lanes.Count == 0 || lanes.Last() != lane)) lanes.Add(lane);
        });
        play.Show("lanes reached", () => string.Join(" ", lanes));
        play.Show("climb exp", () => "" + AccessData.getExp(AccessData.typeEXP.expClimb));
    }

    /// <summary>
    /// Int 2: ducks (and, later, aliens, tagged "alien") appear on both halves of the screen. The
    /// player counts the ducks on each side and answers rightly for three rounds, then wrongly.
    /// </summary>
    [Scene("int_2")]
    static void Int2(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        Kit.Text("TimeShow", Kit.Obj("Canvas"));
        var system = Kit.Obj("EventSystem");
        var gs = system.AddComponent<Int_2_GameSystem_v2>();
        gs.Timer = 10;
        gs.increaseTimer = 3;
        gs.roundStartCreateAline = 1;
        gs.chanceSpawnAline = 100;
        gs.expPerRound = 5;
        gs.pillerL = Kit.Obj("pillerL");
        gs.pillerR = Kit.Obj("pillerR");
        gs.floorUp = Kit.Obj("floorUp");
        gs.floorDown = Kit.Obj("floorDown");
        gs.bgL = Kit.Obj("bgL");
        gs.bgR = Kit.Obj("bgR");
        var duck = Kit.Obj("duck");
        duck.AddComponent<Int_2_Duck>();
        duck.AddComponent<Int_2_Bounce>();
        gs.duckF = Engine.MakePrefab(duck);
        var alien = Kit.Obj("alien");
        alien.tag = "alien";
        alien.AddComponent<Int_2_Duck>();
        gs.alienF = Engine.MakePrefab(alien);
        gs.timeTextPre = Engine.MakePrefab(Kit.Obj("+time"));
        gs.sign_true = Engine.MakePrefab(Kit.Obj("sign_true"));
        gs.sign_false = Engine.MakePrefab(Kit.Obj("sign_false"));
        int answers = 0;
        string log = "";
        // A round takes answers 1.5 s after it starts, and starts 2 s after a right answer.
        for (int i = 0; i < 4; i++) {
            play.At(2.3f + i * 3.7f, () => {
                var ducks = UnityEngine.Object.FindObjectsOfType<Int_2_Duck>().Where(d => d.tag != "alien").ToList();
                int left = ducks.Count(d => d.transform.position.x < 0), right = ducks.Count - left;
                string more = left >= right ? "L" : "R", answer = ++answers <= 3 ? more : (more == "L" ? "R" : "L");
                log += (log == "" ? "" : ", ") + left + ":" + right + " " + answer;
                gs.onClick(answer);
            });
        }
        play.Show("ducks left:right, answer", () => log);
        play.Show("time", () => Kit.TextOf("Canvas/TimeShow"));
        Coins(play);
        play.Show("int exp", () => "" + AccessData.getExp(AccessData.typeEXP.expInt));
    }

    /// <summary>
    /// Area 6 final: ground A (x -6..8), a pit with a hazard at its bottom, a Ferr2D platform moving
    /// between x 9 and 21 over the pit, ground B (x 22..50) with falling hazards at x 32, the crown at
    /// x 45; checkpoints at x 0 and 24. The Final Boss flies its path to the crown more slowly.
    /// The player runs off the edge once, falls in the pit and comes back at the first checkpoint;
    /// then waits for the platform, rides it across and runs to the crown.
    /// </summary>
    [Scene("area_6_final")]
    static void Area6Final(Play play)
    {
        var solids = new[] { Kit.Box("ground A", 1, -0.5f, 14, 1), Kit.Box("ground B", 36, -0.5f, 28, 1), null };
        Kit.Obj("analytics").AddComponent<DuckAnalytics>();
        Kit.Obj("Controller canvas");
        Kit.Obj("Loose Panel", null, 0, -1000);
        var cd = Kit.Obj("countDown_start_obj");
        Engine.RegisterResource("tounament prf/countDown_start_obj", Engine.MakePrefab(cd));
        Kit.Obj("cdpos");
        Kit.Box("checkpoint (1)", 0, 1.5f, 1, 3, true).AddComponent<a6fcheckpoint>();
        Kit.Box("checkpoint (2)", 24, 1.5f, 1, 3, true).AddComponent<a6fcheckpoint>();
        Kit.Box("pit", 15, -5, 14, 1, true).AddComponent<area6_deathhit>();

        var platform = Kit.Obj("platform", null, 12, -0.5f);
        var fp = platform.AddComponent<Ferr2D_Path>();
        fp.pathVerts.AddRange(new[] { new Vector2(-2, -0.5f), new Vector2(2, -0.5f), new Vector2(2, 0.5f), new Vector2(-2, 0.5f) });
        var lr = platform.AddComponent<area_6_leftright>();
        lr.ferrPath = fp;
        lr.ferrTerr = platform.AddComponent<Ferr2DT_PathTerrain>();
        lr.speed = 2;
        lr.leftLimit = Kit.Obj("left limit", null, 8.4f, -0.5f);
        lr.rightLimit = Kit.Obj("right limit", null, 21.6f, -0.5f);
        platform.AddComponent<Animator>();
        platform.AddComponent<BasicAnimationScript>();
        solids[2] = platform;

        var ball = Kit.Obj("ball");
        ball.AddComponent<area6_deathhit>().rotation = true;
        var spawner = Kit.Obj("hazard point", null, 32, 7).AddComponent<area_6_point>();
        spawner.masterObject = Engine.MakePrefab(ball);
        spawner.isTrigger = true;
        spawner.timeloop = new Vector2(1.5f, 2.5f);
        Kit.Box("hazard sink", 32, -6, 4, 1, true).AddComponent<area_6_delete_obj>();
        Kit.Box("crown", 45, 1.5f, 1, 3, true).AddComponent<a6_ending>();

        var boss = Kit.Box("Final Boss", -4, 4, 1, 1);
        Kit.Body(boss, 0f, true);
        var bossPath = Kit.Obj("boss path").AddComponent<SWS.PathManager>();
        bossPath.waypoints = new[] { Kit.Obj("b0", null, -4, 4).transform, Kit.Obj("b1", null, 40, 4).transform, Kit.Obj("b2", null, 45, 1.5f).transform };
        var bossMove = boss.AddComponent<SWS.splineMove>();
        bossMove.pathContainer = bossPath;
        bossMove.speed = 1.2f;
        bossMove.onStart = true;

        var movebody = Kit.Box("movebody", 0, 0.5f, 0.8f, 1f);
        var rb = Kit.Body(movebody, 1f);
        var player = Kit.Box("player", 0, 1f, 0.8f, 0.8f);
        Kit.Body(player, 0f, true);
        player.AddComponent<SpriteRenderer>();
        var duckImage = Kit.Obj("DuckMasterPlayer", null, 0, 1f);
        player.AddComponent<AttachImage>().image = duckImage;
        var fs = player.AddComponent<area_6_final_script>();
        fs.movebody = movebody;
        fs.checkOnGround = Sensor("foot", 0.6f, 0.2f);
        fs.checkLeft = Sensor("left sensor", 0.1f, 0.4f);
        fs.checkRight = Sensor("right sensor", 0.1f, 0.4f);
        fs.sensorFar = 0.7f;
        fs.sensorSlope = 0f;
        fs.xSpeed = 5;
        fs.jumppower = 400;
        var cam = Kit.Camera(0, 1);
        cam.transform.parent = player.transform;

        // The engine stand-in does not resolve contacts: the body stands on a solid it comes down on.
        play.EachFrame(() => {
            if (movebody == null) return;
            var me = movebody.GetComponent<Collider2D>().bounds;
            foreach (var s in solids) {
                if (s.GetComponent<Collider2D>() == null) continue;
                var b = s.GetComponent<Collider2D>().bounds;
                if (me.max.x > b.min.x && me.min.x < b.max.x && me.min.y < b.max.y && me.min.y > b.max.y - 0.5f && rb.velocity.y <= 0) {
                    movebody.transform.position += new Vector3(0, b.max.y - me.min.y, 0);
                    rb.velocity = new Vector2(rb.velocity.x, 0);
                }
            }
        });
        // The player's hand on the Right arrow: runs off the edge the first time and falls in the
        // pit; back at the checkpoint, walks to the edge, waits for the platform, walks to its
        // middle, rides it standing still and runs on to the crown once it touches ground B.
        int phase = 0;
        bool holding = false;
        play.EachFrame(() => {
            if (movebody == null || play.Time < 4.2f || platform.GetComponent<Collider2D>() == null) return;
            float x = movebody.transform.position.x;
            var pb = platform.GetComponent<Collider2D>().bounds;
            float y = movebody.transform.position.y;
            if (phase == 0 && y < -2) phase = 1;
            else if (phase == 1 && x > 7.3f && y > 0) phase = 2;
            else if (phase == 2 && pb.min.x < 9f) phase = 3;
            else if (phase == 3 && x > pb.center.x) phase = 4;
            else if (phase == 4 && pb.max.x > 21f) phase = 5;
            bool go = phase != 2 && phase != 4;
            if (go != holding) {
                holding = go;
                if (go) Input.PressKey(KeyCode.RightArrow); else Input.ReleaseKey(KeyCode.RightArrow);
            }
        });
        play.Show("player x", () => movebody == null ? null : movebody.transform.position.x.ToString("0.0"));
        play.Show("boss x", () => boss == null ? null : boss.transform.position.x.ToString("0.0"));
        int respawns = 0;
        float lastX = 0;
        play.Show("respawns", () => {
            if (movebody == null) return null;
            if (movebody.transform.position.x < lastX - 3) respawns++;
            lastX = movebody.transform.position.x;
            return "" + respawns;
        });
        play.Show("checkpoint", () => a6fcheckpoint.checkpoint == null ? null : a6fcheckpoint.checkpoint.name);
    }

    /// <summary>A small trigger that area_6_final_script turns into a sensor.</summary>
    static GameObject Sensor(string name, float w, float h)
    {
        var s = Kit.Box(name, 0, -20, w, h, true);
        Kit.Body(s, 0f, true);
        return s;
    }

    /// <summary>Shows the highest the object came.</summary>
    static void Highest(Play play, GameObject go)
    {
        float best = float.MinValue;
        play.Show("highest", () => go == null ? null : (best = Math.Max(best, go.transform.position.y)).ToString("0.0"));
    }

    /// <summary>Holds Up (want 1), Down (-1) or neither (0), one key change a frame, as a thumb does.</summary>
    static void Thumb(Play play, Func<int> want)
    {
        int held = 0;
        play.EachFrame(() => {
            int w = want();
            if (w == held) return;
            if (held != 0) Input.ReleaseKey(held > 0 ? KeyCode.UpArrow : KeyCode.DownArrow);
            else Input.PressKey(w > 0 ? KeyCode.UpArrow : KeyCode.DownArrow);
            held = held != 0 ? 0 : w;
        });
    }

    /// <summary>
    /// Shows the coins picked up before the game over (the most the pocket held until the balance
    /// changed, or what the game over banked) and the balance.
    /// </summary>
    static void Coins(Play play)
    {
        float start = CoinSystem.balance(), picked = 0;
        bool banked = false;
        play.Show("coins picked up", () => {
            if (!banked) picked = Math.Max(picked, CoinSystem.coinInPocket);
            if (!banked && CoinSystem.balance() != start) { banked = true; picked = Math.Max(picked, CoinSystem.balance() - start); }
            return "" + picked;
        });
        play.Show("coins banked", () => "" + (CoinSystem.balance() - start));
    }
}
