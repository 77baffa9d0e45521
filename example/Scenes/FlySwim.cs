/*
 * Builds the fly and swim minigame scenes for scripted play. Each scene method creates a camera, a
 * game-system component loaded with tuning values, prefabs made from plain objects, and the duck.
 * It then registers timed or per-frame player input and readouts on the Play object. Fly 1, Swim 6
 * and Swim 8 steer through Hold, which turns a per-frame -1/0/1 decision into pressing and
 * releasing two arrow keys; other scenes fire keys, bullets, pointer events or clicks directly.
 * Paid adds the shared exp and coin readouts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>Builders of the fly and swim minigames.</summary>
public static class FlySwimScenes
{
    /// <summary>Fly 1: the duck climbs from y -4; the player steers it under the next food for 12 s, then lets it fall.</summary>
    [Scene("fly_1")]
    static void Fly1(Play play)
    {
        var cam = Kit.Camera();
        Kit.Obj("Back Ground", cam);
        Kit.Obj("overbox", cam, 0, -6);
        Kit.Hud(play);
        var system = Kit.Obj("EventSystem");
        var gs = system.AddComponent<Fly_1_GameSystem>();
        gs.food1Speed = 0.15f;
        gs.food2Speed = 0.2f;
        gs.reduceSpeed = 0.001f;
        gs.rotateSpeed = 90;
        gs.fixAngle = 45;
        gs.distanceFoodMin = 2.5f;
        gs.distanceFoodMax = 4f;
        gs.countCreateFood2 = 3;
        gs.chanceCreateFood2 = 50;
        gs.countCreateCoin = 1;
        gs.chanceCreateCoin = 100;
        gs.countCreateObstacle = 2;
        gs.chanceCreateObstacle = 50;
        gs.expPerSecond = 1;
        gs.food1Pref = Food("food1");
        gs.food2Pref = Food("food2");
        gs.coinPref = RunScenes.Coin("coin", 0, "DuckMaster");
        gs.obstacle1 = FlyObstacle("obstacle1");
        gs.obstacle2 = FlyObstacle("obstacle2");
        gs.obstacle3 = FlyObstacle("obstacle3");
        gs.obstacle4 = FlyObstacle("obstacle4");
        gs.canvas = Kit.Obj("Canvas");
        // Makes six bare objects, foodzone1 to foodzone6, since i runs from 1 through 6 inclusive;
        // nothing is added to them here.
        for (int i = 1; i <= 6; i++) Kit.Obj("foodzone" + i);

        // The level starts with one food above the duck and a coin on the way to it.
        var air = Kit.Obj("Air");
        // The starting food is a clone of the prefab, so its speed is copied in from gs.food1Speed
        // (0.15) by hand, because Food() never sets a speed.
        var first = UnityEngine.Object.Instantiate(gs.food1Pref);
        first.name = "fly_food1";
        first.GetComponent<Fly_1_Food>().speed = gs.food1Speed;
        first.transform.parent = air.transform;
        first.transform.position = new Vector3(0, -1, 0);
        var coin = UnityEngine.Object.Instantiate(gs.coinPref);
        coin.transform.parent = air.transform;
        // The coin at y -2.5 sits between the duck's start at -4 and the food at -1, so a straight
        // climb meets it first.
        coin.transform.position = new Vector3(0, -2.5f, 0);

        var duck = Kit.Box("DuckMaster", 0, -4, 0.8f, 0.8f);
        Kit.Body(duck, 0, true);
        duck.AddComponent<Fly_1_Contro>().speed_x = 0.12f;
        duck.AddComponent<Fly_1_Properties>().type = "player";
        duck.AddComponent<DuckSpriteAnimationControl>();

        // The player tilts the duck toward the lowest food above it (Left tilts left), and gives up after 12 s.
        Hold(play, 12f, KeyCode.LeftArrow, KeyCode.RightArrow, () =>
        {
            // eulerAngles.z runs from 0 to 360; folding values above 180 gives a signed tilt, so
            // 350 becomes -10 and compares correctly with the signed target below.
            float a = duck.transform.eulerAngles.z;
            if (a > 180) a -= 360;
            // Picks the lowest food above the duck, searched anew each frame; foods already below
            // the duck are ignored.
            var food = UnityEngine.Object.FindObjectsOfType<Fly_1_Food>()
                .Where(f => f.transform.position.y > duck.transform.position.y)
                .OrderBy(f => f.transform.position.y).FirstOrDefault();
            // Returning 0 releases both keys, so the player stops steering when no food is above
            // or the duck has turned past 90 degrees either way.
            if (food == null || Math.Abs(a) > 90) return 0;
            // The target tilt is 20 degrees per unit of horizontal offset, capped at 40. A duck at
            // x 1 with food at x 0 gives 20, a duck at x 3 gives 60, clamped to 40, and a duck
            // left of the food gets a negative target.
            float want = Mathf.Clamp((duck.transform.position.x - food.transform.position.x) * 20, -40, 40);
            // An 8-degree dead band keeps keys released near the target. With want 20 and a at 5
            // the gap is 15, so -1 holds Left to raise the angle; with a at 15 the gap is 5 and it
            // returns 0.
            return want - a > 8 ? -1 : want - a < -8 ? 1 : 0;
        });
        float peak = duck.transform.position.y;
        // peak is raised inside the readout's own lambda, so it holds the highest y seen whenever
        // the readout is evaluated, shown to one decimal.
        play.Show("duck peak y", () => (peak = Math.Max(peak, duck.transform.position.y)).ToString("0.0"));
        Paid(play, AccessData.typeEXP.expFly);
    }

    /// <summary>
    /// The trigger circle collider makes touching food raise trigger events instead of blocking the
    /// duck; the Fly_1_Food is left at its defaults.
    /// </summary>
    static GameObject Food(string name)
    {
        var food = Kit.Obj(name);
        food.AddComponent<CircleCollider2D>().isTrigger = true;
        food.AddComponent<Fly_1_Food>();
        return Engine.MakePrefab(food);
    }

    static GameObject FlyObstacle(string name)
    {
        var o = Kit.Box(name, 0, 0, 1.2f, 0.5f);
        o.AddComponent<Fly_1_Obstacle>();
        return Engine.MakePrefab(o);
    }

    /// <summary>Fly 2: the duck is launched up to pad 1, then on at 45 degrees to pad 2.</summary>
    [Scene("fly_2")]
    static void Fly2(Play play)
    {
        Kit.Camera(0, 3).AddComponent<GetSizeMinigameCamera>();
        var sys = Kit.Obj("System").AddComponent<Fly2System>();
        sys.duckSpeed = 0.1f;
        var duck = Kit.Box("duck", 0, 0, 0.6f, 0.6f);
        Kit.Body(duck, 0, true);
        Kit.Obj("DuckMaster", duck).AddComponent<DuckSpriteAnimationControl>();
        var fly = duck.AddComponent<Fly2Duck>();
        fly.System = sys.gameObject;
        fly.angle = 90;
        Kit.Box("jumpPad1", 0, 4, 2, 0.4f, true);
        Kit.Box("jumpPad2", 4, 8, 2, 0.4f, true);
        // Only the clone gets Fly2Coin; the prefab returned by RunScenes.Coin stays without it.
        var coin = UnityEngine.Object.Instantiate(RunScenes.Coin("coin", 2, "duck"));
        coin.AddComponent<Fly2Coin>();
        // The second launch comes 1.5 s later at 45 degrees. Pad 1 at (0, 4) sits straight above
        // the start at (0, 0), and pad 2 at (4, 8) is 4 right and 4 up from pad 1, on a 45-degree
        // line.
        play.At(0.5f, () => fly.allow = true);
        play.At(2f, () => { fly.angle = 45; fly.allow = true; });
        play.Show("rounds", () => "" + sys.countRound);
        play.Show("duck at", () => duck.transform.position.x.ToString("0.0") + ", " + duck.transform.position.y.ToString("0.0"));
    }

    /// <summary>Fly 3: five lanes; the player dodges walls for 12 s, then a wall stops the duck.</summary>
    [Scene("fly3")]
    static void Fly3(Play play)
    {
        var cam = Kit.Camera();
        Kit.Body(cam, 0, true);
        Kit.Hud(play);
        var f3 = cam.AddComponent<fly3camera>();
        // The block is a sprite with a box collider and a child sprite named image; its prefab is
        // what fly3camera receives as f3.block.
        var block = Sprite("block", null);
        block.AddComponent<BoxCollider2D>();
        Sprite("image", block);
        f3.block = Engine.MakePrefab(block);
        f3.warn = Engine.MakePrefab(Sprite("warn", null));
        f3.blockimage = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            f3.blockimage[i] = new Sprite();
            Kit.Body(Sprite("bgloop" + i, null), 0, true);
        }
        // The coin the game clones rides with the camera; its clones are removed once left behind.
        Kit.Obj("coindummy", cam, 0, -50).AddComponent<coinremove2>();
        var player = Kit.Box("player", 0, 0, 0.8f, 0.8f);
        Kit.Body(player, 0);
        Kit.Obj("DuckMaster", player);
        // The player heads for the gap of the next wall, else for the next coin, and gives up after 12 s.
        float next = 0;
        // Returns a lane index from 0 to 4: the warn marker closest in y to the given height, with
        // First keeping the lowest index on a tie. It assumes warn0 to warn4 exist whenever it
        // runs.
        Func<float, int> laneOf = y => Enumerable.Range(0, 5).OrderBy(i => Math.Abs(GameObject.Find("warn" + i).transform.position.y - y)).First();
        play.EachFrame(() =>
        {
            // Steering runs only from 1 s to 12 s, and next keeps decisions at least 0.2 s apart,
            // so each look moves at most one lane.
            if (play.Time < 1 || play.Time > 12 || play.Time < next) return;
            float px = player.transform.position.x;
            int lane = laneOf(player.transform.position.y), target = lane;
            // A wall whose SpriteRenderer is disabled is taken as the open lane. Walls up to 1
            // unit behind the player still count, so the gap stays chosen until the wall passes.
            var gap = UnityEngine.Object.FindObjectsOfType<fly3camera.fly3wall>().Where(w => w.transform.position.x > px - 1 && !w.GetComponent<SpriteRenderer>().enabled)
                .OrderBy(w => w.transform.position.x).FirstOrDefault();
            var coin = UnityEngine.Object.FindObjectsOfType<CoinSystem.CoinHitClass>().Where(c => c.transform.position.x > px)
                .OrderBy(c => c.transform.position.x).FirstOrDefault();
            // A gap less than 15 units ahead outranks coins; only without one does the player
            // chase the next coin's lane.
            if (gap != null && gap.transform.position.x - px < 15) target = gap.i;
            else if (coin != null) target = laneOf(coin.transform.position.y);
            if (target == lane) return;
            // Lower lane indexes are reached with Up and higher ones with Down, one key tap per
            // decision.
            play.Key(play.Time, target < lane ? KeyCode.UpArrow : KeyCode.DownArrow);
            next = play.Time + 0.2f;
        });
        // lanes persists across evaluations. It gains a digit whenever the player is within 0.05
        // of a lane marker and that digit is not already last, e.g. 2, 21, 213, so a lane
        // revisited later is recorded again.
        string lanes = "";
        play.Show("lanes", () =>
        {
            for (int i = 0; i < 5; i++)
            {
                var w = GameObject.Find("warn" + i);
                if (w != null && Math.Abs(w.transform.position.y - player.transform.position.y) < 0.05f && !lanes.EndsWith("" + i))
                    lanes += i;
            }
            return lanes;
        });
        // Returns null once the camera is destroyed; otherwise counts coins more than horzExtent +
        // 11 units left of the camera.
        play.Show("coins left behind", () => cam == null ? null : "" + UnityEngine.Object.FindObjectsOfType<CoinSystem.CoinHitClass>()
            .Count(c => c.transform.position.x < cam.transform.position.x - aspectset.horzExtent - 11));
        Paid(play, AccessData.typeEXP.expFly);
    }

    static GameObject Sprite(string name, GameObject parent)
    {
        var go = Kit.Obj(name, parent);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>Fly 5: bullets break one obstacle and bounce off obstc6; a third obstacle flies into the player.</summary>
    [Scene("fly5")]
    static void Fly5(Play play)
    {
        Kit.Camera().AddComponent<f5cam>();
        var player = Kit.Box("player", -6, 0, 0.8f, 0.8f);
        Kit.Body(player, 0);
        var eff = Kit.Obj("effect");
        eff.AddComponent<fly5animate>();
        // eff now points to the prefab, which the obstacles hold; the readout below looks for an
        // object named effect(Clone).
        eff = Engine.MakePrefab(eff);
        // Both targets sit at x 4 with HP 3, one at y 2 in the upper bullet row and one at y -2 in
        // the lower. obstc2 starts at (12, 0), on the player's row, with v pointing left.
        var target = F5Obstacle("obstc1", 4, 2, Vector3.zero, 3, eff);
        var bouncer = F5Obstacle("obstc6", 4, -2, Vector3.zero, 3, eff);
        F5Obstacle("obstc2", 12, 0, new Vector3(-3, 0, 0), 3, eff);
        GameObject back = null;
        // Upper bullets fire at 0.5, 0.8, 1.1 and 1.4 s, and lower ones 0.1 s after each. The
        // lambdas do not read i, and back ends up holding the last lower bullet fired.
        for (int i = 0; i < 4; i++)
        {
            play.At(0.5f + i * 0.3f, () => Bullet(-5, 2));
            play.At(0.6f + i * 0.3f, () => back = Bullet(-5, -2));
        }
        play.Show("obstc1 HP", () => "" + target.GetComponent<f5hit>().HP);
        play.Show("effect", () => GameObject.Find("effect(Clone)") != null ? "shown" : "none");
        play.Show("obstc6 HP", () => "" + bouncer.GetComponent<f5hit>().HP);
        // Bullets leave at +10 on x, so a negative x velocity means the lower bullet came back off
        // obstc6.
        play.Show("bullet back", () => back != null && back.GetComponent<Rigidbody2D>().velocity.x < 0 ? "yes" : null);
        play.Show("f5cam.dead", () => "" + f5cam.dead);
    }

    static GameObject F5Obstacle(string name, float x, float y, Vector3 v, float hp, GameObject eff)
    {
        var o = Kit.Box(name, x, y, 1, 1, true);
        Kit.Body(o, 0);
        o.AddComponent<f5obst>().v = v;
        var hit = o.AddComponent<f5hit>();
        hit.HP = hp;
        hit.eff = eff;
        return o;
    }

    /// <summary>
    /// Rigidbody2D velocity is in units per second, so each bullet travels 10 units per second
    /// toward positive x.
    /// </summary>
    static GameObject Bullet(float x, float y)
    {
        var b = Kit.Box("bullet", x, y, 0.3f, 0.3f, true);
        Kit.Body(b, 0).velocity = new Vector2(10, 0);
        b.AddComponent<f5bullet>();
        return b;
    }

    /// <summary>Swim 4: a level piece whose ceiling and floor paths set its gate sizes.</summary>
    [Scene("swim4")]
    static void Swim4(Play play)
    {
        var piece = Kit.Obj("piece");
        // Both paths span x -9.6 to 9.6. At the left end the ceiling is at y 2 and the floor at 1,
        // in the middle they are at 3 and 0.5, and at the right end the ceiling is at 1 and the
        // floor at 3.
        Path(piece, "top", new Vector2(-9.6f, 2), new Vector2(0, 3), new Vector2(9.6f, 1));
        Path(piece, "bot", new Vector2(-9.6f, 1), new Vector2(0, 0.5f), new Vector2(9.6f, 3));
        var data = piece.AddComponent<swim4data>();
        play.Show("gates", () => "left_height " + data.left_height + ", right_height " + data.right_height
            + ", ingatesize " + data.ingatesize + ", outgatesize " + data.outgatesize + ", delta_height " + data.delta_height);
    }

    static void Path(GameObject piece, string name, params Vector2[] verts)
    {
        Kit.Obj(name, piece).AddComponent<Ferr2D_Path>().pathVerts = verts.ToList();
    }

    /// <summary>Swim 5: the player points the duck at the nearest coin every half second, and sooner or later a shark bites.</summary>
    [Scene("swim5")]
    static void Swim5(Play play)
    {
        var cam = Kit.Camera();
        var s5 = cam.AddComponent<swim5cam>();
        // The warning sprite, the shark and mcoin start far from the view, at y 50, -50 and 60.
        Sprite("mwarn", null).transform.position = new Vector3(0, 50, 0);
        var shark = Kit.Box("shark", 0, -50, 1.6f, 0.6f, true);
        Kit.Body(shark, 0, true);
        var player = Kit.Box("player", 0, 0, 0.8f, 0.8f);
        Kit.Body(player, 0, true);
        Kit.Obj("DuckMaster");
        Kit.Obj("mcoin", null, 0, 60);
        Kit.Hud(play);
        // With i running from 2 to 119, this schedules 118 taps, every 0.5 s from 1.0 s to 59.5 s.
        for (int i = 2; i < 120; i++)
            play.At(i * 0.5f, () =>
            {
                var coin = UnityEngine.Object.FindObjectsOfType<CoinSystem.CoinHitClass>()
                    .OrderBy(c => (c.transform.position - player.transform.position).magnitude).FirstOrDefault();
                // The nearest coin's world position becomes a screen point through Camera.main and
                // reaches swim5cam as a pointer event, like a tap on the coin; with no coin, that
                // tap is skipped.
                if (coin != null) s5.updateposition(new PointerEventData(null) { position = Camera.main.WorldToScreenPoint(coin.transform.position) });
            });
        Paid(play, AccessData.typeEXP.expSwim);
    }

    /// <summary>Swim 6: the player holds Up/Down toward the next coin and runs into an obstacle.</summary>
    [Scene("swim_6")]
    static void Swim6(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        var system = Kit.Obj("EventSystem");
        var gs = system.AddComponent<Swim_6_GameSystem>();
        system.AddComponent<AnimationBG_SVG>();
        gs.swimSpeed = 0.08f;
        gs.sceneSpeedStart = 0.08f;
        gs.increaseSceneSpeed = 0.01f;
        gs.everySecondIncrease = 2;
        gs.maxSceneSpeed = 0.2f;
        gs.obstacleDistanceMin = 4;
        gs.obstacleDistanceMax = 7;
        gs.chanceSpawnCoin = 100;
        gs.exp = 1;
        var obstacle = Kit.Box("obstacle", 0, 0, 0.8f, 3f, true);
        obstacle.AddComponent<Swim_6_Obstacle>();
        gs.obstaclePref = Engine.MakePrefab(obstacle);
        gs.coinPref = RunScenes.Coin("coin", 0, "Duck");
        gs.coinPref.AddComponent<Swim_6_Coin>();
        gs.canvas = Kit.Obj("Canvas");
        var duck = Kit.Box("Duck", -5, 0, 1f, 0.6f);
        Kit.Body(duck, 0, true);
        // Down is the -1 key and Up the +1 key, held for up to 60 s.
        Hold(play, 60f, KeyCode.DownArrow, KeyCode.UpArrow, () =>
        {
            var coin = UnityEngine.Object.FindObjectsOfType<Swim_6_Coin>().Where(c => c.transform.position.x > duck.transform.position.x)
                .OrderBy(c => c.transform.position.x).FirstOrDefault();
            float dy = coin == null ? 0 : coin.transform.position.y - duck.transform.position.y;
            // A 0.2-unit dead band: a coin 0.5 above holds Up, and one 0.1 above releases both
            // keys. With no coin ahead, dy is 0.
            return dy > 0.2f ? 1 : dy < -0.2f ? -1 : 0;
        });
        Paid(play, AccessData.typeEXP.expSwim);
    }

    /// <summary>Swim 7: the view scrolls right along a floor at y -3.6; the player taps obstacles just ahead of the duck for 8 s.</summary>
    [Scene("swim_7")]
    static void Swim7(Play play)
    {
        var cam = Kit.Camera();
        Kit.Hud(play);
        var gs = Kit.Obj("EventSystem").AddComponent<Swim_7_System>();
        gs.sceneSpeedStart = 0.05f;
        gs.increaseSceneSpeed = 0.005f;
        gs.everySecondIncrease = 2;
        gs.maxSceneSpeed = 0.1f;
        gs.obstacleDistanceMin = 5;
        gs.obstacleDistanceMax = 8;
        gs.forceNumber = 600;
        gs.obstacleTypeNumber = 2;
        gs.chanceSpawnObstacleTier2 = 30;
        gs.chanceSpawnObstacleTier3 = 0;
        gs.chanceSpawnCoin = 100;
        gs.timeSpawnCoinSeconde = 1;
        gs.expPerSeconde = 1;
        var coin = RunScenes.Coin("coin", -3.2f, "Duck");
        coin.AddComponent<Swim_7_Coin>();
        Kit.Body(coin, 0, true);
        gs.coinPref = coin;
        for (int i = 1; i <= 2; i++)
        {
            // Two obstacle templates are parked at (-100, 6), with heights 1.0 and 1.4 from 0.6 +
            // 0.4 i.
            var o = Kit.Box("obstacle" + i, -100, 6, 1, 0.6f + 0.4f * i, true);
            Kit.Body(o, 1, true);
            o.AddComponent<Swim_7_Obstacle>();
        }
        Kit.Obj("Line", null, 0, -10);
        // Three 20-wide floors centred at x -8, 12 and 32 cover -18 to 42 end to end. Centred at y
        // -4.1 with height 1, their tops sit at -3.6, the level the obstacles are settled to
        // below.
        for (int i = 0; i < 3; i++) Kit.Box("floor" + i, -8 + 20 * i, -4.1f, 20, 1).AddComponent<Swim_7_floor>().id = 1;
        var duck = Kit.Box("Duck", 0, 0, 1f, 0.8f, false, cam);
        // The duck is a child of the camera, so it moves with it; its world position is set after
        // parenting. Centred at y -3.2 with height 0.8, its bottom rests at the floor top of -3.6.
        duck.transform.position = new Vector3(-4, -3.2f, 0);
        // Obstacles rest on the floor (the engine stand-in does not resolve contacts).
        play.EachFrame(() =>
        {
            foreach (var o in UnityEngine.Object.FindObjectsOfType<Swim_7_Obstacle>())
            {
                var rb = o.GetComponent<Rigidbody2D>();
                float bottom = o.GetComponent<Collider2D>().bounds.min.y;
                // Kinematic, resting or rising obstacles are skipped. A falling one whose bottom
                // is at -3.9 is lifted 0.3 and its velocity cleared, so it sits on the floor top.
                if (rb.isKinematic || bottom >= -3.6f || rb.velocity.y > 0) continue;
                o.transform.position += new Vector3(0, -3.6f - bottom, 0);
                rb.velocity = Vector2.zero;
            }
        });
        // tapped.Add returns false for an obstacle already in the set, so each obstacle is clicked
        // at most once.
        var tapped = new HashSet<GameObject>();
        play.EachFrame(() =>
        {
            if (play.Time > 8f) return;
            foreach (var o in UnityEngine.Object.FindObjectsOfType<Swim_7_Obstacle>())
            {
                float dx = o.transform.position.x - duck.transform.position.x;
                // Only obstacles 0 to 2.5 units ahead of the duck and below y 0 are clicked, so
                // the templates parked at y 6 are never touched.
                if (dx > 0 && dx < 2.5f && o.transform.position.y < 0 && tapped.Add(o.gameObject)) Engine.Click(o.gameObject);
            }
        });
        play.Show("obstacles tapped", () => "" + tapped.Count);
        Paid(play, AccessData.typeEXP.expSwim);
    }

    /// <summary>Swim 8: the duck starts in the bubble; the player chases the coins for 10 s, then lets the duck sink to the edge.</summary>
    [Scene("swim_8")]
    static void Swim8(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        var gs = Kit.Obj("EventSystem").AddComponent<Swim_8_System>();
        gs.bubbleScaleSpeed = 0.3f;
        gs.delayBubbleScale = 2;
        gs.bubbleMoveSpeedStart = 1;
        gs.increaseBubbleSpeed = 0.2f;
        gs.delayBubbleSpeed = 2;
        gs.bubbleMaxSpeed = 3;
        gs.exp = 1;
        gs.chanceSpawnCoin = 100;
        gs.coinPref = RunScenes.Coin("coin", 0, "Duck");
        var floor = Kit.Box("floor", 0, -5, 8, 1);
        floor.AddComponent<Swim_8_Bg>();
        gs.floor1F = Engine.MakePrefab(floor);
        gs.Canvas = Kit.Obj("Canvas");
        Sprite("area", null).transform.localScale = new Vector3(6, 4, 1);
        // The bubble's edge: four thin trigger boxes around a 2 x 2 square, scaled by 3.
        var bubble = Kit.Obj("bubble_mask");
        bubble.transform.localScale = new Vector3(3, 3, 1);
        // With the scale of 3, local offsets of ±1 and lengths of 2.2 become ±3 and 6.6 in world
        // units: the triggers outline a 6 by 6 square with overlapping corners.
        foreach (var (ox, oy, w, h) in new[] { (0f, 1f, 2.2f, 0.1f), (0f, -1f, 2.2f, 0.1f), (-1f, 0f, 0.1f, 2.2f), (1f, 0f, 0.1f, 2.2f) })
        {
            var edge = bubble.AddComponent<BoxCollider2D>();
            edge.offset = new Vector2(ox, oy);
            edge.size = new Vector2(w, h);
            edge.isTrigger = true;
        }
        Sprite("lather", bubble);
        Kit.Obj("latherVfx", bubble).AddComponent<Animator>();
        var duck = Kit.Box("Duck", 0, 0, 0.6f, 0.6f);
        Kit.Body(duck, 0.2f);
        duck.AddComponent<Swim_8_Duck>();
        Func<Vector3> target = () =>
        {
            // A coin scaled to zero is skipped as taken; with no coin left, the target falls back
            // to the bubble's centre.
            var coin = UnityEngine.Object.FindObjectsOfType<CoinReuse>().Where(c => c.transform.localScale != Vector3.zero).FirstOrDefault();
            return (coin != null ? coin.transform.position : GameObject.Find("bubble_mask").transform.position) - duck.transform.position;
        };
        Hold(play, 10f, KeyCode.LeftArrow, KeyCode.RightArrow, () => target().x > 0.2f ? 1 : target().x < -0.2f ? -1 : 0);
        // This side() returns only 1 or 0, so Down is never pressed: the duck is pushed up toward
        // a higher target and is otherwise left to sink.
        Hold(play, 10f, KeyCode.DownArrow, KeyCode.UpArrow, () => target().y > 0 ? 1 : 0);
        Paid(play, AccessData.typeEXP.expSwim);
        // Only the Up impulse moves the duck upward; gravity pulls it down.
        bool rose = false;
        // rose latches true the first time the duck moves upward and never resets.
        play.EachFrame(() => rose |= duck != null && duck.GetComponent<Rigidbody2D>().velocity.y > 0);
        play.Show("duck rose", () => rose ? "yes" : "no");
    }

    /// <summary>
    /// From the tutorial's close until the given time, holds the key that side() asks for each
    /// frame (-1 the first, 1 the second, 0 none), as a player holds an arrow; a switch lets go
    /// for a frame first.
    /// </summary>
    static void Hold(Play play, float until, KeyCode neg, KeyCode pos, Func<int> side)
    {
        KeyCode? held = null;
        play.EachFrame(() =>
        {
            // A zero side after until, or while timeScale is 0, releases any held key.
            int s = play.Time < until && Time.timeScale > 0 ? side() : 0;
            KeyCode? want = s < 0 ? neg : s > 0 ? pos : (KeyCode?)null;
            // Switching keys takes two frames: one frame releases the old key and clears held, and
            // the next presses the new one. For example, with Left held and side turning to 1,
            // Left is released first and Right pressed a frame later.
            if (want == held) return;
            if (held != null) Input.ReleaseKey(held.Value);
            else Input.PressKey(want.Value);
            held = held != null ? null : want;
        });
    }

    /// <summary>
    /// Shows the exp of the kind and how many times it was paid, and the coins picked up before it
    /// was paid (the game over banks them in GlobalSave.coin).
    /// </summary>
    static void Paid(Play play, string kind)
    {
        // last starts at the exp at build time, so only later changes count as payments.
        float last = AccessData.getExp(kind), picked = 0;
        int times = 0;
        play.Show(kind, () =>
        {
            float e = AccessData.getExp(kind);
            // Each change of exp seen at an evaluation counts as one payment.
            if (e != last) { times++; last = e; }
            // picked follows coinInPocket until the first payment, then stays at the coins held
            // just before it.
            if (times == 0) picked = CoinSystem.coinInPocket;
            // Reads, for example, "5 (paid 1 time)" or "10 (paid 2 times)".
            return e + " (paid " + times + " time" + (times == 1 ? ")" : "s)");
        });
        play.Show("coins picked up", () => "" + picked);
    }
}
