using UnityEngine;
using Xunit;

/// <summary>The tournament lobby and its races (36), a race course (37), a race result (38), the boss race launcher (39).</summary>
public class TournamentTests : GameTest
{
    const string Racers = "race 1 racers (picture: run/swim/climb speeds)";

    [Fact]
    public void Lobby_TeamNameThenThreeRacesToTheTournamentResult()
    {
        // The team's duck is run trained.
        AccessData.setExp(AccessData.typeEXP.expRun, 1000000);
        var r = Host.Run("tournamentbotton");
        Assert.Equal(new[] { "tournamentbotton", "tournamentname", "area_1_run_4", "raceresult", "area_1_run_5", "raceresult", "area_1_run_6", "raceresult", "tournamentresult" }, r.Scenes);
        Assert.Equal(3, r.Texts["team names"].Split(" -> ").Length);
        Assert.Equal("Mighty Mallards", tournamentbotton.currentteam);
        Assert.Contains("duck_hat1", r.Texts["team ducks"]);
        Assert.Contains("duck_costume2", r.Texts["team ducks"]);
        // Converted once at the start: race 2's first duck (run level 250) keeps its speed.
        Assert.Equal(AccessData.getAttVal(250, AccessData.typeEXP.expRun), tournamentducksetting.currentmapdata[1].duck[0].run);
        Assert.Equal(new[] { 1, 2, 1 }, tournamentducksetting.teamrank);
    }

    [Fact]
    public void Race_ZonesBoostAndFinishRankTheRacersThenTheResult()
    {
        // An untrained duck races at the lowest speeds; the save's run training makes YOU faster.
        var untrained = Host.Run("area_2_run_1", 23f);
        Assert.EndsWith("YOU (duck_rotate_able(Clone)): 2.05/2.05/2.05", untrained.Texts[Racers]);
        Assert.Equal(5, tournamentducksetting.teamrank[0]);
        AccessData.setExp(AccessData.typeEXP.expRun, 1000000);
        var r = Host.Run("area_2_run_1", 23f);
        Assert.EndsWith("YOU (duck_rotate_able(Clone)): 5.61/2.05/2.05", r.Texts[Racers]);
        Assert.Equal(new[] { "area_2_run_1", "raceresult" }, r.Scenes);
        Assert.Equal("stand, run, stand, jumpWing, climbRope_up, jumpWing, run, diveLoop, run, stand, run, stand", r.Texts["race 1 YOU"]);
        Assert.Equal("3 s: nothing, 7 s: boost (vfx shown), 9 s: nothing", r.Texts["race 1 boost taps"]);
        Assert.EndsWith("on YOU", r.Texts["race 1 camera"]);
        Assert.Equal("YOU, DUCK 4, DUCK 5, DUCK 2, DUCK 3, DUCK 1", r.Texts["race 1 finish order"]);
        Assert.Equal(1, tournamentducksetting.teamrank[0]);
    }

    [Fact]
    public void Result_FirstPlacePassesTheQuestAndPaysKeysTicketsCoins()
    {
        var r = Host.Run("raceresult");
        Assert.Equal("1ST", r.Texts["result 1 position"]);
        Assert.Equal("pass", PlayerPrefs.GetString("town2Quest1"));
        Assert.Equal("ok", PlayerPrefs.GetString("key2"));
        Assert.Equal("ok", PlayerPrefs.GetString("ticket3"));
        Assert.Equal(250, CoinSystem.balance());
        Assert.Equal("town2", r.Scene);
        // A repeat win: the key and ticket are held, and the flat 60 shown is all that is paid.
        r = Host.Run("raceresult");
        Assert.Equal("60", r.Texts["result 1 coins won"]);
        Assert.Equal(310, CoinSystem.balance());
        // Quest 2 with two coin entries: its first win pays both in full, a repeat win the flat 60 once.
        foreach (float paid in new[] { 250f, 60f }) {
            float before = CoinSystem.balance();
            Engine.Reset();
            Host.Build("raceresult");
            raceres.index = "2";
            itemlist.items = new[] { "200", "50" };
            Engine.Step(Host.Dt);
            Assert.Equal(before + paid, CoinSystem.balance());
        }
    }

    [Fact]
    public void BossLauncher_SetsTheRaceAndOpensDuckSelect()
    {
        var r = Host.Run("extrarace");
        Assert.Equal("UI Duck Select", r.Scene);
        Assert.Equal("area_5_run_5", DuckManagement.nextScene);
        Assert.Equal("town5", DuckManagement.backScene);
        Assert.Equal("99", DuckManagement.selectSaveIndex);
        Assert.True(ScrollByPointer.comefromtown);
        Assert.True(raceres.boss);
        Assert.Equal("5", raceres.index);
        Assert.Equal(new[] { "key3", "1000" }, itemlist.items);
        Assert.Equal(1, tournamentlist.currentindex);
    }
}
