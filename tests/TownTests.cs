/*
 * Xunit tests for the town hub and the screens around it. Each test seeds PlayerPrefs or static
 * fields, runs a scene through Host.Run for some simulated seconds, and then checks the run's
 * scene list, its named text captures and what was saved. Some tests act partway through a run by
 * finding a component and calling onClick, or by stepping the engine by hand.
 * setting_control.facebookdata is put back in a finally block, so later tests start with it false.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The town hub and the screens around it (jobs 29-35) and the helpers they use (job 42).</summary>
public class TownTests : GameTest
{
    [Fact]
    public void Town_MarkersUnlockChainMissedGemsPastAnHourAndCashShop()
    {
        // The server is disposed when the using block ends, and the environment variable below
        // carries its base URL for the run.
        using (var server = LocalServer.Start())
        {
            Environment.SetEnvironmentVariable("WWW_REDIRECT", server.BaseUrl);
            PlayerPrefs.SetString("EndSinglePlayerMode", "yes");
            PlayerPrefs.SetString("town1Quest1", "pass");
            PlayerPrefs.SetString("ticket1", "ok");
            // Back 80 minutes after the last free gems: 80/15 - 1 = 4 missed payouts on top of one.
            PlayerPrefs.SetString("NextGemTime", DateTime.Now.AddMinutes(-80).ToString());
            // 4.1 simulated seconds is long enough for the reward offer, the refill timer and the
            // move to the cash shop all to land in one run.
            var r = Host.Run("town1", 4.1f);
            Assert.StartsWith("I HAVE 10 GEMS FOR YOU!", r.Texts["daily reward offered"]);
            // This is checked as at least 10 because the missed payouts counted above can push the
            // balance past the single offer shown.
            Assert.True(PlayerPrefs.GetFloat("GlobalSave.gem") >= 10);
            // Once a payout is made, the next one is 15 minutes away, so after a few seconds have
            // run the timer reads 14 minutes and some seconds.
            Assert.StartsWith("MORE IN 14:", r.Texts["refill timer"]);
            Assert.Equal("have", PlayerPrefs.GetString("EndSinglePlayerModeAllshow"));
            // quest1 is already passed, so its marker is hidden, while quest2 is placed at its
            // screen position.
            Assert.Contains("quest1 hidden", r.Texts["quest markers"]);
            Assert.Contains("quest2 at (712,396)", r.Texts["quest markers"]);
            Assert.Contains("quest5 hidden", r.Texts["quest markers"]);
            Assert.Equal("Free Ver Cash Shop", r.Scenes[1]);
            Assert.Equal("town1", InAppShop.backScene);
            Assert.Equal("removed", r.Texts["no-internet overlay"]);
        }
    }

    [Fact]
    public void Helpers_OfflineTownKeepsOverlayAndRecyclesClouds_CutsceneHintFrozen()
    {
        // No scene of this session has been online.
        questdetector.connection = false;
        var r = Host.Run("town1", 3f);
        Assert.Equal("stays", r.Texts["no-internet overlay"]);
        // The failed connection check asks the time service nothing.
        Assert.DoesNotContain("time error", Kit.TextOf("Debug"));
        Assert.Equal("bg1_2 bg1_3 bg1_4 bg1_5 bg1_6", r.Texts["clouds"]);
        // Offline, no gems are paid, so the timer stays empty and the balance stays at 0.
        Assert.Equal("", r.Texts["refill timer"]);
        Assert.Equal(0, PlayerPrefs.GetFloat("GlobalSave.gem"));
        // A 0.2 second run only reaches the cutscene's tap hint, whose animator should be stopped
        // at speed 0.
        Assert.Equal("0", Host.Run("control_cutscene", 0.2f).Texts["tap hint animator speed"]);
    }

    [Fact]
    public void NpcTalk_ShowsLineAndPortraitThenGoes_FacebookVariantShowsStatus()
    {
        // What the town that opens the talk leaves.
        DialogNPCRead.xmltag = "area6_npc4";
        raceres.town = "town1";
        var r = Host.Run("UI Talk with NPC 2", 1.1f);
        Assert.Equal("Only the crown is left. Beat the Final Boss to it!", r.Texts["npc says"]);
        Assert.Equal("Talknpc19", r.Texts["portrait"]);
        Assert.Equal("UI Duck Select", r.Scenes[1]);
        // The Facebook variant is run in try so that facebookdata is cleared even if an assertion
        // fails.
        try
        {
            r = Host.Run("DialogNPCReadFB", 1.1f);
            Assert.StartsWith("current status:[-1]", r.Texts["npc says"]);
            Assert.Equal("town1", r.Scenes[1]);
        }
        finally { setting_control.facebookdata = false; }
    }

    [Fact]
    public void Trainer_LocksShowsLevelPaysThreeGemsAndLoadsTraining()
    {
        // Five gems minus the three the trainer charges leaves the 2 checked below.
        PlayerPrefs.SetFloat("GlobalSave.gem", 5);
        var r = Host.Run("selecttrain", 1.6f);
        Assert.Equal("Flip up and down to keep running past the obstacles.", r.Texts["trainer says"]);
        Assert.Equal("0/255", r.Texts["level"]);
        // Range(2, 23) yields 2 through 24, and with 11 removed that leaves 22 locked numbers.
        Assert.Equal(string.Join(" ", Enumerable.Range(2, 23).Where(i => i != 11)), r.Texts["locked"]);
        Assert.Equal(2, PlayerPrefs.GetFloat("GlobalSave.gem"));
        Assert.Equal("minigamerun1", r.Scenes[1]);
    }

    [Fact]
    public void Picker_ButtonLoadsItsMinigame()
    {
        Assert.Equal("minigamerun1", Host.Run("selectminigamescene", 0.6f).Scenes[1]);
    }

    [Fact]
    public void Settings_TogglesSavedAndReadBack_DeleteSaveClearsDucksAndPrefs()
    {
        var r = Host.Run("setting_control", 1.6f);
        Assert.Equal("false", PlayerPrefs.GetString("setting_sound_music"));
        Assert.Equal("false", PlayerPrefs.GetString("useKeyboardControl"));
        Assert.Equal("town1", r.Scenes[1]);

        DuckCreator.currentSelectName = "Quacky";
        DuckCreator.saveToPlayerPrefs();
        r = Host.Run("setting_control", 0.2f);
        Assert.Equal("check sound effects on, check sound music off, check keyboard control off", r.Texts["check marks"]);
        // Pressing delete save and then okay confirms the wipe, and the single Step lets it apply
        // before the asserts.
        var settings = UnityEngine.Object.FindObjectsOfType<setting_control>()[0];
        settings.onClick("delete save");
        settings.onClick("okay");
        Engine.Step(Host.Dt);
        Assert.False(DuckCreator.hasIndexSave(0));
        Assert.Empty(PlayerPrefs.All);
        Assert.Equal("UI Main Menu", Engine.ActiveScene);
    }

    [Fact]
    public void Cutscene_TapsThroughAndEntersTownWithStarterGems()
    {
        var r = Host.Run("control_cutscene", 1f);
        Assert.Equal(new[] { "control_cutscene", "town1" }, r.Scenes);
        Assert.Equal(30, GemSystem.balance());
    }

    [Fact]
    public void Tutorial_ShowsKeyboardOrTouchLinesAndLogsTheView()
    {
        // stderr is redirected to capture the analytics line, and it is restored in finally even
        // if the assert throws.
        var log = new StringWriter();
        var stderr = Console.Error;
        Console.SetError(log);
        try { Assert.StartsWith("Press Up to climb. | Press Down", Host.Run("ReadTutorial", 0.1f).Texts["lines"]); }
        finally { Console.SetError(stderr); }
        Assert.Contains("Analytics: scene climb4", log.ToString());

        // Turning keyboard control off switches the tutorial to its touch-screen lines.
        PlayerPrefs.SetString("useKeyboardControl", "false");
        Assert.StartsWith("Touch the top of the screen", Host.Run("ReadTutorial", 0.1f).Texts["lines"]);
    }
}
