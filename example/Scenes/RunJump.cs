using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DUCK;

/// <summary>Builders of the run minigames 2 to 5 and the jump minigames 1 and 3.</summary>
public static class RunJumpScenes
{
    /// <summary>Run 2: the duck runs right while Space is held and is carried left when it is let go; spikes at both ends.</summary>
    [Scene("minigamerun2")]
    static void MinigameRun2(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        Kit.Box("Run2_floor", 0, -2, 12, 1);
        Kit.Box("coin gra", -6.5f, -1, 1, 2, true);
        Kit.Box("coin bin", 0, -6, 30, 1, true);
        var duck = Kit.Box("duck", 0, -1.09f, 0.8f, 0.8f);
        Kit.Body(duck, 0);
        duck.AddComponent<MinigameRun2Duck>();
        var wheel = Kit.Obj("wheel");
        wheel.AddComponent<Animator>();
        var gs = Kit.Obj("Game System").AddComponent<minigameRun2GameSystem>();
        gs.duck = duck;
        gs.wheelAnim = wheel;
        gs.obstacle_L = Run2Spike("obstacle_L", -5.6f);
        gs.obstacle_R = Run2Spike("obstacle_R", 5.6f);
        gs.set_time_delay_upspeed = 5;
        gs.set_increase_speed = 0.2f;
        gs.set_first_speed = 2;
        gs.set_exp_perSecond = 1;
        gs.set_speed_spike = 1;
        gs.set_coin_dorp_rate = 70;
        gs.set_delay_coin_drop = 1;
        gs.coinf = RunScenes.Coin("coinf", 4, "duck");
        gs.coinf.AddComponent<MinigameRun2Coin>();
        Kit.Body(gs.coinf);
        // The player holds a little longer than he lets go, so the duck drifts right into the spike.
        for (int i = 0; i < 40; i++) play.Key(0.6f + i * 1.9f, KeyCode.Space, 1f);
        play.Show("run exp", () => "" + AccessData.getExp(AccessData.typeEXP.expRun));
    }

    static GameObject Run2Spike(string name, float x)
    {
        var obstacle = Kit.Obj(name, null, x, 0);
        obstacle.AddComponent<Animator>();
        obstacle.AddComponent<MinigameRun2Obstacle>();
        Kit.Box("Spike", x, -1.1f, 0.4f, 0.8f, false, obstacle);
        return obstacle;
    }

    /// <summary>Run 3: walk right from a ledge over lanes of platforms that move up or down; the dead strip lies under the view.</summary>
    [Scene("minigamerun3")]
    static void MinigameRun3(Play play)
    {
        var cam = Kit.Camera(-4, 0);
        Kit.Hud(play);
        var rc = cam.AddComponent<run3cam>();
        rc.rate = 100;
        rc.coinval = 1;
        rc.scoreamp = 1;
        var player = Kit.Box("player", -4, -0.34f, 0.6f, 0.8f);
        Kit.Body(player, 2);
        player.AddComponent<minigamerun3kbctrl>();
        Kit.Box("duck", -4, 0.06f, 1.2f, 2f, true, player);
        var follow = cam.AddComponent<xLimit>();
        follow.lookat = player;
        follow.leftlimit = Kit.Obj("left limit", null, -100);
        follow.rightlimit = Kit.Obj("right limit", null, 100000);
        Kit.Obj("coinmaster", null, 0, -50);
        Kit.Box("dead strip", -4, -6, 40, 1, true).AddComponent<minigamerun3deadcheck>().player = player;
        Kit.Box("start", -5, -1, 10, 0.5f);
        var bglong = Art(Kit.Obj("bglong", null, 0, -50), 12, 10);
        for (int i = 0; i < 3; i++)
        {
            var tile = Kit.Obj("bg" + i);
            for (int row = 1; row <= 3; row++)
                for (int k = 1; k <= 3; k++)
                {
                    var p = Kit.Box("" + row + k, -8 + 4 * row, -4 + (k - 1) * 14f / 3, 3.2f, 1, false, tile);
                    Kit.Body(p, 0, true);
                    p.AddComponent<minigamerun3platf>().directtion = row == 2 ? -1 : 1;
                }
            var bg = tile.AddComponent<minigamerun3movebg>();
            bg.refbglong = bglong;
            bg.index = i;
        }
        Func<Collider2D, bool> ledge = c => c.name == "start" || c.GetComponent<minigamerun3platf>() != null;
        Solids(play, () => new[] { player.GetComponent<Rigidbody2D>() }, ledge);
        // The player holds Right, but at the end of a ledge waits (2.5 s at most) until the ledge of the next lane is a little below his feet.
        float waited = 0;
        play.EachFrame(() =>
        {
            if (player == null || Time.timeScale == 0) return;
            Bounds me = player.GetComponent<Collider2D>().bounds;
            var ledges = UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(ledge).Select(c => c.bounds).ToList();
            var under = ledges.Where(b => b.min.x <= me.center.x && b.max.x >= me.center.x && Mathf.Abs(b.max.y - me.min.y) < 0.1f).ToList();
            if (under.Count == 0) return;
            bool walk = under[0].max.x - me.max.x > 0.3f
                || ledges.Any(b => b.min.x > me.max.x && b.min.x < me.max.x + 2 && b.max.y < me.min.y - 0.2f && b.max.y > me.min.y - 2);
            waited = walk ? 0 : waited + Host.Dt;
            walk |= waited > 2.5f;
            if (walk && !Input.GetKey(KeyCode.RightArrow)) Input.PressKey(KeyCode.RightArrow);
            if (!walk && Input.GetKey(KeyCode.RightArrow)) Input.ReleaseKey(KeyCode.RightArrow);
        });
        play.Show("run exp", () => "" + AccessData.getExp(AccessData.typeEXP.expRun));
    }

    /// <summary>Run 4: the runner keeps pace with the view on an endless ground; Space jumps the poles.</summary>
    [Scene("minigamerun4")]
    static void MinigameRun4(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        Kit.Obj("duck mc_origin");
        var player = Kit.Box("player", -2, -2.09f, 0.8f, 0.8f);
        Art(player, 0.8f, 0.8f);
        var rb = Kit.Body(player, 3);
        player.AddComponent<MinigameRun4Control>();
        var floor = Kit.Box("floor", 0, -3, 30, 1);
        floor.AddComponent<Properties>().tagName = "ground";
        floor.AddComponent<minigameRun4Floor>();
        var system = Kit.Obj("gameSystem");
        Kit.Body(system, 0, true);
        var gs = system.AddComponent<MinigameRun4GameSystem>();
        gs.speedStart = 4;
        gs.increaseSpeed = 0.5f;
        gs.TimeIncreaseSpeed = 2;
        gs.maxSpeed = 8;
        gs.obstacleDistanceMin = 6;
        gs.obstacleDistanceMax = 12;
        gs.chanceSpawnCoin = 60;
        gs.expPerSeconde = 1;
        gs.obstacle1 = Run4Obstacle("obstacle1", 2, -1.5f);
        gs.obstacle2 = Run4Obstacle("obstacle2", 3, -1);
        Solids(play, () => new[] { rb }, c => c.GetComponent<Properties>() != null || c.name == "obstacle_pole");
        // A jump shows as the body's rising speed growing by more than 10 in one frame.
        int jumps = 0;
        float vy = 0;
        play.EachFrame(() => { if (player != null) { if (rb.velocity.y > vy + 10) jumps++; vy = rb.velocity.y; } });
        for (int i = 0; i < 60; i++) play.Key(1.5f + i * (1.6f + 0.3f * (i % 3)), KeyCode.Space);
        // The most coins an obstacle kept when the game made it.
        int most = 0;
        play.EachFrame(() => {
            foreach (var o in UnityEngine.Object.FindObjectsOfType<MinigameRun4Obstacle>())
                if (o.name.StartsWith("obs")) most = Math.Max(most, Enumerable.Range(0, o.transform.childCount).Count(i => o.transform.GetChild(i).name.StartsWith("coin")));
        });
        play.Show("jumps", () => "" + jumps);
        play.Show("most coins on an obstacle", () => "" + most);
        play.Show("run exp", () => "" + AccessData.getExp(AccessData.typeEXP.expRun));
    }

    /// <summary>A pole standing on the ground with a one-way ledge on its top and six coins above it.</summary>
    static GameObject Run4Obstacle(string name, float height, float y)
    {
        var obstacle = Kit.Obj(name);
        obstacle.AddComponent<MinigameRun4Obstacle>();
        Art(Kit.Box("obstacle_pole", 0, y, 0.6f, height, false, obstacle), 0.6f, height);
        var ledge = Art(Kit.Box("obstacle_floor", 0, y + height / 2 + 0.15f, 1.2f, 0.3f, false, obstacle), 1.2f, 0.3f);
        ledge.AddComponent<Properties>().tagName = "ground";
        ledge.AddComponent<MinigameRun4Trigger>();
        for (int i = 1; i <= 6; i++)
        {
            var coin = Kit.Obj("coin" + i, obstacle, -1.5f + (i - 1) * 0.6f, y + height / 2 + 1.2f + 0.3f * Mathf.Min(i - 1, 6 - i));
            coin.AddComponent<CircleCollider2D>().isTrigger = true;
            coin.GetComponent<CircleCollider2D>().radius = 0.3f;
            coin.AddComponent<CoinReuse>().collectorObject = "player";
        }
        return Engine.MakePrefab(obstacle);
    }

    /// <summary>Run 5: ice blocks of three heights under a ceiling that crushes; the Right arrow is held, so the duck hops on.</summary>
    [Scene("minigamerun5")]
    static void MinigameRun5(Play play)
    {
        var cam = Kit.Camera();
        var top = Kit.Obj("top", null, 0, 8);
        Kit.Hud(play);
        Kit.Obj("Canvas");
        var tl = Kit.Obj("tl");
        Art(Kit.Obj("coin", null, 0, 50), 0.6f, 0.6f);
        var player = Kit.Box("player", 1, -2.4f, 1.2f, 2f);
        player.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        var rb = Kit.Body(player, 2);
        var ice = Kit.Obj("ice");
        ice.AddComponent<MeshFilter>().mesh = new Mesh { bounds = new Bounds(Vector3.zero, new Vector3(2, 10, 0)) };
        ice.AddComponent<MeshRenderer>();
        var run = cam.AddComponent<newrun5>();
        run.ice = Engine.MakePrefab(ice);
        run.top = top;
        run.player = player;
        run.height = new[] { 0f, 0.6f, 1.2f };
        // Hop from height cur to height after: entry cur*3+after, plus the shared entry 9.
        run.jumpPower = new Vector2[10];
        for (int cur = 0; cur < 3; cur++)
            for (int after = 0; after < 3; after++)
                run.jumpPower[cur * 3 + after] = new Vector2(150, 350 + 50 * (after - cur));
        run.jumpPower[9] = new Vector2(0, 50);
        var follow = cam.AddComponent<xLimit>();
        follow.lookat = player;
        follow.leftlimit = tl;
        follow.rightlimit = Kit.Obj("right limit", null, 100000);
        Solids(play, () => new[] { rb }.Concat(UnityEngine.Object.FindObjectsOfType<CoinSystem.CoinHitClass>().Select(c => c.rigi)),
            c => c.GetComponent<newrun5.blockrec>() != null || c.name == "deadtop");
        play.Key(1f, KeyCode.RightArrow, 1000f);
        play.Show("run exp", () => "" + AccessData.getExp(AccessData.typeEXP.expRun));
    }

    /// <summary>Jump 1: the duck bounces on the camera's floor collider; obstacles come from the right; Space slams.</summary>
    [Scene("jumping_1")]
    static void Jumping1(Play play)
    {
        var cam = Kit.Camera();
        var bounce = cam.AddComponent<BoxCollider2D>();
        bounce.size = new Vector2(20, 1);
        bounce.offset = new Vector2(0, -4);
        Kit.Hud(play);
        var gs = Kit.Obj("EventSystem").AddComponent<Jump_1_GameSystem>();
        gs.duckSpeedStart = 0.05f;
        gs.increaseSpeed = 0.005f;
        gs.TimeIncreaseSpeed = 1;
        gs.maxSpeed = 0.15f;
        gs.forceJump = 900;
        gs.obstacleDistanceMin = 5;
        gs.obstacleDistanceMax = 9;
        gs.chanceSpawnCoinPerSeconde = 70;
        gs.expPerSconde = 1;
        gs.floor1F = Engine.MakePrefab(Kit.Box("floor1", 0, -4.5f, 10, 1));
        gs.floor1F.AddComponent<Jump_1_Floor>();
        gs.floor2F = Engine.MakePrefab(Kit.Box("floor2", 0, -5, 10, 1));
        gs.floor2F.AddComponent<Jump_1_Floor>();
        gs.obstacle1 = Engine.MakePrefab(Kit.Box("obstacle1", 0, 0, 0.8f, 1.6f, true));
        gs.obstacle1.AddComponent<Jump_1_Obstacle>();
        gs.obstacle2 = Engine.MakePrefab(Kit.Box("obstacle2", 0, 0, 0.8f, 1f, true));
        gs.obstacle2.AddComponent<Jump_1_Obstacle>();
        gs.coinF = RunScenes.Coin("coin", 0, "duck");
        gs.coinF.AddComponent<Jump_1_Coin>();
        var duck = Kit.Box("duck", -3, 0, 0.8f, 0.8f);
        Kit.Body(duck, 2);
        duck.AddComponent<DuckSpriteAnimationControl>();
        duck.AddComponent<Jump_1_Duck>();
        for (int i = 0; i < 60; i++) play.Key(2f + i * 1.7f, KeyCode.Space);
        play.Show("jump exp", () => "" + AccessData.getExp(AccessData.typeEXP.expJump));
    }

    /// <summary>Jump 3: ice blocks drop between two walls after a warning; the duck walks and jumps with the arrows.</summary>
    [Scene("minigamejump3")]
    static void MinigameJump3(Play play)
    {
        var cam = Kit.Camera();
        Kit.Hud(play);
        Kit.Obj("Canvas");
        Art(Kit.Obj("coin", null, 0, 50), 0.6f, 0.6f);
        Kit.Obj("DuckMaster");
        var game = cam.AddComponent<minigamejump3>();
        game.leftlimit = Art(Kit.Box("leftlimit", -6.5f, 5, 1, 40), 1, 40);
        game.rightlimit = Art(Kit.Box("rightlimit", 6.5f, 5, 1, 40), 1, 40);
        game.createbolcktime = 2;
        game.creatfaster = 0.05f;
        game.createfastest = 1;
        Kit.Box("ground", 0, -2, 14, 1);
        var player = Kit.Box("player", 0, -1.19f, 0.8f, 0.6f);
        Art(player, 0.8f, 0.6f);
        var rb = Kit.Body(player, 3);
        game.player = player;
        var control = player.AddComponent<control_minigamejump3>();
        control.m_camera = cam;
        control.headhit = Kit.Box("headhit", 0, -0.44f, 0.6f, 0.4f, true);
        Kit.Body(control.headhit, 0, true);
        control.headhit.AddComponent<minigamejump3_deadhit>().player = player;
        control.foothit = Kit.Box("foothit", 0, -1.44f, 0.6f, 0.3f, true);
        Kit.Body(control.foothit, 0, true);
        control.foothit.AddComponent<groundcheck_minigamejump3>().player = player;
        game.prf = new GameObject[9];
        for (int i = 1; i <= 4; i++)
        {
            var block = Kit.Box("ice" + i, 0, 0, 2 + (i == 2 ? 2 : 0), 2 + (i == 3 ? 2 : 0));
            block.AddComponent<icestopdetect>().rg = Kit.Body(block);
            game.prf[i] = Engine.MakePrefab(block);
        }
        var warning = Art(Kit.Obj("warning"), 1, 1);
        warning.AddComponent<minigamejump3_warning>().secwarn = 1.5f;
        game.prf[8] = Engine.MakePrefab(warning);
        // Solid are the ground, the walls and the blocks that have come to rest.
        Solids(play, () => new[] { rb }.Concat(UnityEngine.Object.FindObjectsOfType<Rigidbody2D>()
                .Where(b => b.GetComponent<icestopdetect>() != null || b.GetComponent<CoinSystem.CoinHitClass>() != null)),
            c => c.GetComponent<icestopdetect>() == null ? c.attachedRigidbody == null : c.attachedRigidbody.isKinematic);
        // The player walks to and fro and jumps on what has fallen.
        for (int i = 0; i < 100; i++)
        {
            play.Key(1f + i * 1.2f, i % 2 == 0 ? KeyCode.RightArrow : KeyCode.LeftArrow, 0.5f + 0.2f * (i % 3));
            play.Key(1.3f + i * 1.2f, KeyCode.UpArrow);
        }
        play.Show("jump exp", () => "" + AccessData.getExp(AccessData.typeEXP.expJump));
    }

    /// <summary>A blank sprite of w x h units on go (what its Renderer measures).</summary>
    static GameObject Art(GameObject go, float w, float h)
    {
        go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(new Texture2D((int)(w * 100), (int)(h * 100)), new Rect(0, 0, w * 100, h * 100), new Vector2(0.5f, 0.5f), 100);
        return go;
    }

    /// <summary>
    /// The engine stand-in does not resolve contacts: before each frame this sets the bodies on the
    /// solids they are about to land on, at rest (as a contact leaves them when the frame's messages
    /// come), and moves them out of the solids they went into along the shallower overlap: up on
    /// top or sideways (the speed is kept); a body under a solid only stops rising, so that a solid
    /// coming down on it is felt.
    /// </summary>
    static void Solids(Play play, Func<IEnumerable<Rigidbody2D>> bodies, Func<Collider2D, bool> isSolid)
    {
        play.EachFrame(() =>
        {
            var solids = UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled && !c.isTrigger && isSolid(c)).ToList();
            foreach (var rb in bodies().ToList())
            {
                if (rb == null || rb.isKinematic) continue;
                var me = rb.GetComponent<Collider2D>();
                foreach (var s in solids)
                {
                    if (s.gameObject == rb.gameObject) continue;
                    Bounds a = me.bounds, b = s.bounds;
                    Vector3 p = rb.transform.position;
                    Vector2 v = rb.velocity;
                    float rest = 9.81f * rb.gravityScale * Host.Dt, drop = (v.y - rest) * Host.Dt;
                    float dx = Mathf.Min(a.max.x - b.min.x, b.max.x - a.min.x), dy = Mathf.Min(a.max.y - b.min.y, b.max.y - a.min.y);
                    if (dx <= 0) continue;
                    // Left 0.001 inside, so that the contact lasts; a resting speed cancels the coming frame's gravity.
                    if (v.y <= 0 && a.min.y >= b.max.y - 0.01f && a.min.y + drop <= b.max.y) { p.y += b.max.y - a.min.y - 0.001f; v.y = rest; }
                    else if (dy <= 0.001f) continue;
                    else if (dy > dx) p.x += a.center.x < b.center.x ? 0.001f - dx : dx - 0.001f;
                    else if (a.center.y < b.center.y) { if (v.y > 0) v.y = 0; }
                    else if (v.y <= 0) { p.y += dy - 0.001f; v.y = rest; }
                    rb.transform.position = p;
                    rb.velocity = v;
                }
            }
        });
    }
}
