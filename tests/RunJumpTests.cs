/*
 * Runs the run and jump minigame scenes and checks that a game over loads minigame_endscene, pays
 * exp of the right kind and leaves a positive coin balance. Run4 also steps the engine frame by
 * frame to check pausing. Run5 bounds the exp by the final score to catch a second payment.
 */
using UnityEngine;
using Xunit;

public class RunJumpTests : GameTest
{
    static float RunExp() { return AccessData.getExp(AccessData.typeEXP.expRun); }
    static float JumpExp() { return AccessData.getExp(AccessData.typeEXP.expJump); }

    [Fact]
    public void Run1_GameOverPaysRunExpBanksCoinsAndEnds()
    {
        Assert.Equal("minigame_endscene", Host.Run("minigamerun1").Scene);
        Assert.True(RunExp() > 0);
        Assert.True(CoinSystem.balance() > 0);
    }

    [Fact]
    public void Run2_SpikeHitPaysRunExpBanksCoinsAndEnds()
    {
        Assert.Equal("minigame_endscene", Host.Run("minigamerun2").Scene);
        Assert.True(RunExp() > 0);
        Assert.True(CoinSystem.balance() > 0);
    }

    [Fact]
    public void Run3_DeathStripPaysRunExpBanksCoinsAndEnds()
    {
        Assert.Equal("minigame_endscene", Host.Run("minigamerun3").Scene);
        Assert.True(RunExp() > 0);
        Assert.True(CoinSystem.balance() > 0);
    }

    [Fact]
    public void Run4_JumpsLandOnGroundAndFallingBehindPaysRunExp()
    {
        var r = Host.Run("minigamerun4");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(int.Parse(r.Texts["jumps"]) > 1);
        Assert.True(RunExp() > 0);
        Assert.True(CoinSystem.balance() > 0);
        // An obstacle keeps one of its six coins, or none.
        Assert.Equal("1", r.Texts["most coins on an obstacle"]);
        // Paused after a speed step, the runner stands still; it resumes at the raised speed.
        Host.Run("minigamerun4", 5f);
        // The second run of 5 leaves its objects alive, and the first MinigameRun4GameSystem found
        // is the one driven below.
        var system = Object.FindObjectsOfType<MinigameRun4GameSystem>()[0];
        // speed is static and captured before pausing, so the later checks can tell whether
        // pausing or resuming changed it.
        float speed = MinigameRun4GameSystem.speed, x = system.transform.position.x;
        // The call that pauses must return false and the call that resumes must return true.
        Assert.False(system.PauseGame());
        // Ten frames of Host.Dt are stepped directly on the engine, and the runner's x must not
        // move during them.
        for (int i = 0; i < 10; i++) Engine.Step(Host.Dt);
        Assert.Equal(x, system.transform.position.x);
        Assert.True(system.PauseGame());
        // speed above speedStart shows that a speed step had already happened within the run of 5,
        // so resuming is checked at a raised speed.
        Assert.True(speed > system.speedStart);
        Assert.Equal(speed, MinigameRun4GameSystem.speed);
    }

    [Fact]
    public void Run5_CrushPaysRunExpOnceBanksCoinsAndEnds()
    {
        Assert.Equal("minigame_endscene", Host.Run("minigamerun5").Scene);
        // The score only grows, so a second payment would pass it.
        Assert.InRange(RunExp(), 1, MinigameInformationUI.score);
        Assert.True(CoinSystem.balance() > 0);
    }

    [Fact]
    public void Jump1_ObstacleHitPaysJumpExpBanksCoinsAndEnds()
    {
        Assert.Equal("minigame_endscene", Host.Run("jumping_1").Scene);
        Assert.True(JumpExp() > 0);
        Assert.True(CoinSystem.balance() > 0);
    }

    [Fact]
    public void Jump3_BlockOnTheHeadPaysJumpExpBanksCoinsAndEnds()
    {
        Assert.Equal("minigame_endscene", Host.Run("minigamejump3").Scene);
        Assert.True(JumpExp() > 0);
        Assert.True(CoinSystem.balance() > 0);
    }
}
