/*
 * Builds the gravity-flip run scene: a system object holds the game settings and the obstacle and
 * coin prefabs, the duck's control is wired to that object, and scripted Space presses flip the
 * duck until an obstacle ends the run, while the shown run exp tracks the result. Coin makes
 * trigger coin prefabs that the other run and jump scenes reuse.
 */
using UnityEngine;

/// <summary>Builders of the run minigames.</summary>
public static class RunScenes
{
    /// <summary>Run 1: gravity-flip runner between a floor (y -3) and a ceiling (y 3).</summary>
    [Scene("minigamerun1")]
    static void MinigameRun1(Play play)
    {
        Kit.Camera();
        Kit.Hud(play);
        var system = Kit.Obj("EventSystem");
        Kit.Body(system, 0f, true);
        var gs = system.AddComponent<MinigameRun1GameSystem>();
        gs.set_delay_speedup = 5;
        gs.set_increase_speed = 0.3f;
        gs.set_delay_obstacle_min = 4;
        gs.set_delay_obstacle_max = 8;
        gs.set_score = 1;
        gs.set_coin_dorp_rate = 60;
        gs.set_gravity = 3;
        // The two obstacles mirror each other: 1.6 high at y -2.2 spans -3.0 to -1.4, standing on
        // the floor's top (-3.5 + 0.5), and at y 2.2 it hangs from y 3.0.
        gs.obstacle1 = Engine.MakePrefab(Kit.Box("obstacle1", 0, -2.2f, 0.8f, 1.6f));
        gs.obstacle1.AddComponent<MinigameRun1ObstacleMove>();
        gs.obstacle2 = Engine.MakePrefab(Kit.Box("obstacle2", 0, 2.2f, 0.8f, 1.6f));
        gs.obstacle2.AddComponent<MinigameRun1ObstacleMove>();
        gs.coinf1 = Coin("coinf1", -2.5f, "duck");
        gs.coinf1.AddComponent<MinigameRun1Coin>();
        gs.coinf2 = Coin("coinf2", 2.5f, "duck");
        gs.coinf2.AddComponent<MinigameRun1Coin>();

        var floor = Kit.Box("floor", 0, -3.5f, 6f, 1f);
        floor.AddComponent<MinigameRun1Floor>();
        Kit.Obj("duck mc_origin");
        // Its bottom (-2.5 - 0.4 = -2.9) starts 0.1 above the floor top, so the duck falls onto
        // it.
        var duck = Kit.Box("duck", -2, -2.5f, 0.8f, 0.8f);
        Kit.Body(duck, 3f);
        var control = duck.AddComponent<MinigameRun1Control>();
        // The control gets the system object itself, which carries the game system component added
        // above.
        control.gameSystem = system;
        control.particle1 = Kit.Obj("particle1");
        control.particle1.AddComponent<ParticleSystem>();
        control.particle2 = Kit.Obj("particle2");
        control.particle2.AddComponent<ParticleSystem>();
        Kit.Block(play, duck, o => o.name.StartsWith("obstacle"), -3f, 3f);
        // The player flips now and then; sooner or later an obstacle stops the duck.
        for (int i = 1; i < 40; i++) play.Key(1f + i * 1.7f, KeyCode.Space);
        play.Show("run exp", () => "" + AccessData.getExp(AccessData.typeEXP.expRun));
    }

    /// <summary>A coin prefab that pays into the pocket when the collector touches it.</summary>
    public static GameObject Coin(string name, float y, string collector)
    {
        var coin = Kit.Obj(name, null, 0, y);
        // A trigger collider lets the duck pass through the coin instead of colliding with it.
        coin.AddComponent<CircleCollider2D>().isTrigger = true;
        coin.AddComponent<CoinReuse>().collectorObject = collector;
        return Engine.MakePrefab(coin);
    }
}
