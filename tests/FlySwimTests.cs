/*
 * Runs fly and swim scenes and checks their ends through AssertGameOver, which asks for the end
 * scene, exp of the given kind, a report for that kind ending in "(paid 1 time)" and fully banked
 * coins. The other tests read single values the run reported in r.Texts, or static flags such as
 * f5cam.dead.
 */
using UnityEngine;
using Xunit;

public class FlySwimTests : GameTest
{
    /// <summary>The game over paid the kind's exp once, loaded the end scene and banked the coins picked up.</summary>
    static void AssertGameOver(Result r, string kind)
    {
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(AccessData.getExp(kind) > 0);
        // The report under the kind's key must end with the payment count, so paying the exp twice
        // fails here even though the exp total alone would still be positive.
        Assert.EndsWith("(paid 1 time)", r.Texts[kind]);
        AssertCoinsBanked(r);
    }

    [Fact]
    public void Fly1_FoodLiftsTheDuckAndTheFallPaysFlyExpOnce()
    {
        var r = Host.Run("fly_1");
        AssertGameOver(r, AccessData.typeEXP.expFly);
        // The first boost alone lifts the duck from y -4 to 7.25 (0.15 per frame, less 0.001 a frame).
        Assert.True(float.Parse(r.Texts["duck peak y"]) > 10);
    }

    [Fact]
    public void Fly2_DuckReachesPadOneThenPadTwo()
    {
        Assert.Equal("2", Host.Run("fly_2", 6).Texts["rounds"]);
    }

    [Fact]
    public void Fly3_LanesChangeAndAWallHitPaysFlyExp()
    {
        var r = Host.Run("fly3");
        AssertGameOver(r, AccessData.typeEXP.expFly);
        Assert.True(r.Texts["lanes"].Length > 1);
        Assert.Equal("0", r.Texts["coins left behind"]);
    }

    [Fact]
    public void Fly5_BulletsBreakAnObstacleObstc6SendsThemBackAndAHitKills()
    {
        var r = Host.Run("fly5", 8);
        Assert.True(float.Parse(r.Texts["obstc1 HP"]) <= 0);
        Assert.Equal("shown", r.Texts["effect"]);
        // obstc6 must keep all 200 of its HP while it sends the bullet back, whereas obstc1 drops
        // to 0 or below.
        Assert.Equal("200", r.Texts["obstc6 HP"]);
        Assert.Equal("yes", r.Texts["bullet back"]);
        // f5cam.dead is static, so it can be read after the run: a hit killed the duck.
        Assert.True(f5cam.dead);
    }

    [Fact]
    public void Swim4_GateSizesFromTheTopAndBotPaths()
    {
        // The whole gate report is compared as one string, so a change in its wording or number
        // format fails this test as surely as a change in the sizes.
        Assert.Equal("left_height 1, right_height 3, ingatesize 8.8, outgatesize 5.8, delta_height 1", Host.Run("swim4", 1).Texts["gates"]);
    }

    [Fact]
    public void Swim5_ASharkBitePaysSwimExpOnce()
    {
        AssertGameOver(Host.Run("swim5"), AccessData.typeEXP.expSwim);
    }

    [Fact]
    public void Swim6_AnObstacleHitPaysSwimExp()
    {
        AssertGameOver(Host.Run("swim_6"), AccessData.typeEXP.expSwim);
    }

    [Fact]
    public void Swim7_TappedObstaclesLetTheDuckPassThenAHitPaysSwimExp()
    {
        var r = Host.Run("swim_7");
        AssertGameOver(r, AccessData.typeEXP.expSwim);
        Assert.True(int.Parse(r.Texts["obstacles tapped"]) > 0);
    }

    [Fact]
    public void Swim8_TouchingTheBubbleEdgePaysSwimExp()
    {
        var r = Host.Run("swim_8");
        AssertGameOver(r, AccessData.typeEXP.expSwim);
        Assert.Equal("yes", r.Texts["duck rose"]);
    }
}
