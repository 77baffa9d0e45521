/*
 * Runs climb, int and area scenes with Host.Run and checks how each run ends: the scene loaded
 * last, the exp paid to the matching kind, the coins banked and values the run reported in
 * r.Texts. Each test starts from the state GameTest resets, and AssertCoinsBanked requires that
 * the coins picked up all reached the balance.
 */
using UnityEngine;
using Xunit;

public class ClimbIntAreaTests : GameTest
{
    [Fact]
    public void Climb1_CometHitPaysClimbExpBanksCoinsAndEnds()
    {
        var r = Host.Run("climbing_1");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(AccessData.getExp(AccessData.typeEXP.expClimb) > 0);
        AssertCoinsBanked(r);
    }

    [Fact]
    public void Climb3_DuckRidesVinesFlipsUntilASpikePaysClimbExpAndEnds()
    {
        var r = Host.Run("climbing_3");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(float.Parse(r.Texts["highest"]) > 16, "the duck rode on past the two scene vines");
        Assert.True(int.Parse(r.Texts["flips"]) > 0);
        Assert.True(AccessData.getExp(AccessData.typeEXP.expClimb) > 0);
        AssertCoinsBanked(r);
    }

    [Fact]
    public void ClimbTrunk_HazardTouchEndsTheRun()
    {
        var r = Host.Run("climb2");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(int.Parse(r.Texts["hazards sent"]) > 0);
    }

    [Fact]
    public void Climb4_BulletDropsTheDuckPaysClimbExpOnceBanksCoinsAndEnds()
    {
        var r = Host.Run("climb4");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(AccessData.getExp(AccessData.typeEXP.expClimb) > 0);
        Assert.Equal(0f, AccessData.oldExp);
        AssertCoinsBanked(r);
        Assert.Equal("True", r.Texts["rope line drawn to the duck"]);
        Assert.NotEqual("50", r.Texts["rope position"]);
        // Coins and bullets that leave the screen are removed.
        Host.Run("climb4", 12f);
        // Camera.main and FindObjectsOfType read what the second run left in the engine, so these
        // checks see the state at its end.
        float camX = Camera.main.transform.position.x;
        // Each remaining c4out must lie within the camera's half-width plus 6 on either side; say
        // camX is 0 and horzExtent is 9, then the range is -15 to 15.
        Assert.All(Object.FindObjectsOfType<climb4cam.c4out>(), shot => Assert.InRange(shot.transform.position.x, camX - aspectset.horzExtent - 6, camX + aspectset.horzExtent + 6));
    }

    [Fact]
    public void Climb6_LaneChangesUntilAnObstaclePayClimbExpAndEnd()
    {
        var r = Host.Run("climbing_6");
        Assert.Equal("minigame_endscene", r.Scene);
        // From lane 3 the moves Left, Left, Right, Right, Left steer the duck lane by lane.
        Assert.Equal("3 2 1 2 3 2", r.Texts["lanes reached"]);
        Assert.True(AccessData.getExp(AccessData.typeEXP.expClimb) > 0);
    }

    [Fact]
    public void Int2_ThreeRightAnswersPayExpAndCoinsThenAWrongOneEnds()
    {
        // Both exp multipliers are static and another test may have changed them; pinning them to
        // 1 makes the total exact, with three answers at 5 exp each giving 15.
        setting_control.expmul = 1;
        TownUI.sexpmultipier = 1;
        var r = Host.Run("int_2");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.Equal(3 * 5f, AccessData.getExp(AccessData.typeEXP.expInt));
        // Three coins reach the balance and the pocket ends empty, so the game over moved every
        // coin from the pocket to the bank.
        Assert.Equal(3f, CoinSystem.balance());
        Assert.Equal(0, CoinSystem.coinInPocket);
    }

    [Fact]
    public void Area6_CrownReachedAfterRespawnEndsSinglePlayerMode()
    {
        var r = Host.Run("area_6_final");
        // Reaching the crown loads Ending, not the minigame end scene, and saves
        // EndSinglePlayerMode as yes, the flag that ShopTests shows multiplying exp gains by 12.
        Assert.Equal("Ending", r.Scene);
        Assert.Equal("yes", PlayerPrefs.GetString("EndSinglePlayerMode"));
        Assert.Equal("checkpoint (2)", r.Texts["checkpoint"]);
        Assert.True(int.Parse(r.Texts["respawns"]) > 0);
    }
}
