/*
 * Checks the progress, wallet, cash shop, free gem and duck creation code, partly through scenes
 * run by Host.Run and partly by calling AccessData, CoinSystem and GemSystem directly. Static
 * state outlives a test instance, so the constructor resets the ad, purchase and pocket statics,
 * and NewStoreConnection clears the shop's store fields before a shop run. PaidPurchases and
 * VideosAvailable set how many purchases are paid and how many videos can be shown. LocalServer
 * lets requests reach a server instead of failing offline.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>Progress, wallets, the gem cash shop, free gems for ads and creating a duck (jobs 24-28).</summary>
public class ShopTests : GameTest
{
    /// <summary>
    /// The exp key of the run kind, in the form getExp and addExp take.
    /// </summary>
    const string Run = "run_exp";

    public ShopTests()
    {
        // The ad and billing stand-ins and the shop's store connection are static: start each test without them.
        GoogleMobileAdsDemoScript.VideosAvailable = 0;
        GoogleMobileAdsDemoScript.withdraw();
        StoreStandIn.PaidPurchases = 0;
        GemSystem.gemInPocket = 0;
        // Both back scenes point at town5, where the cash shop and duck creation tests expect to
        // end.
        InAppShop.backScene = "town5";
        DuckCreation.backScene = "town5";
    }

    /// <summary>
    /// Sets InAppShop's private static store controller and extension provider to null through
    /// reflection, so the next shop run starts without a connection left by an earlier run. It must
    /// be called before each run whose purchases should go through a fresh initialization.
    /// </summary>
    static void NewStoreConnection()
    {
        foreach (var f in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(InAppShop).GetField(f, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    [Fact]
    public void Progress_HudPausedUntilReturn_GameOverPaysRunExpAndLevel()
    {
        var r = Host.Run("AccessData", 2.5f);
        Assert.Equal("timeScale 0, tutorial shown; after Return: timeScale 1, tutorial hidden", r.Texts["pause"]);
        // The HUD scene scores 150 with both multipliers at 1, and the whole score is paid as run
        // exp.
        Assert.Equal("150", r.Texts["score"]);
        Assert.Equal("3", r.Texts["coins"]);
        Assert.Equal(150, AccessData.getExp(Run));
        // 150 exp is past 72.1, the exp of level 1, and the level table reads it as level 2.
        Assert.Equal("2", r.Texts["run level"]);
        Assert.Equal("new slot 30, after spending 10: 20 of 30", r.Texts["energy"]);
    }

    [Fact]
    public void Progress_ExpMultipliersEndModeAndLevelCap()
    {
        try
        {
            // The static multipliers are set inside try so that finally can restore them; left
            // changed, they would alter the exp that other tests expect.
            TownUI.sexpmultipier = 2;
            var r = Host.Run("AccessData", 2.5f);
            Assert.Equal("300", r.Texts["score"]);
            Assert.Equal(300, AccessData.getExp(Run));

            // With sexpmultipier 2 and expmul 3, fly exp gains 10 × 2 × 3 = 60, while en_exp gains
            // only 10 × 3 = 30, untouched by sexpmultipier.
            setting_control.expmul = 3;
            AccessData.addExp("fly_exp", 10);
            Assert.Equal(60, AccessData.getExp("fly_exp"));
            AccessData.addExp("en_exp", 10);
            Assert.Equal(30, AccessData.getExp("en_exp"));
            PlayerPrefs.SetString("EndSinglePlayerMode", "yes");
            AccessData.addExp("fly_exp", 10);
            // Once EndSinglePlayerMode is yes, the same 10 pays 10 × 12 × 2 × 3 = 720.
            Assert.Equal(60 + 720, AccessData.getExp("fly_exp"));

            // Run is at level 3 (300 exp): a cap of 3 stops it; swim (level 0) goes on, ×12 and ×2.
            TownUI._levelBlock = 3;
            AccessData.addExp(Run, 10);
            Assert.Equal(300, AccessData.getExp(Run));
            // expadd follows the last addExp: it is false after the capped run gain and true after
            // swim's 1 × 12 × 2 × 3 = 72.
            Assert.False(selecttrain.expadd);
            AccessData.addExp("swim_exp", 1);
            Assert.Equal(72, AccessData.getExp("swim_exp"));
            Assert.True(selecttrain.expadd);
        }
        finally
        {
            TownUI.sexpmultipier = 1;
            // A level block of 255 restores no cap, since 255 is the highest level ExptoLevel
            // returns.
            TownUI._levelBlock = 255;
            setting_control.expmul = 1;
        }
    }

    [Fact]
    public void Progress_LevelTableEnergyAndAttributes()
    {
        Assert.Equal(72.1f, AccessData.LevelToExp(1), 3);
        // Exactly level 1's exp still reads as level 0, 100 reads as 1, and the level stops at
        // 255.
        Assert.Equal(0, AccessData.ExptoLevel(AccessData.LevelToExp(1)));
        Assert.Equal(1, AccessData.ExptoLevel(100));
        Assert.Equal(255, AccessData.ExptoLevel(1e9f));

        // A new save has 30 energy, written under test.en, and setEn above the cap of 30 stores
        // 30.
        Assert.Equal(30, AccessData.getEn());
        Assert.Equal(30, PlayerPrefs.GetFloat("test.en"));
        AccessData.setEn(100);
        Assert.Equal(30, AccessData.getEn());
        Assert.Equal(30, PlayerPrefs.GetFloat("test.en"));
        // With en_exp one past level 255's threshold the cap rises, and AddEn(300) stops at 255.
        AccessData.setExp("en_exp", AccessData.LevelToExp(255) + 1);
        AccessData.AddEn(300);
        Assert.Equal(255, AccessData.getEn());
        // Fractions add up: two halves make one more point.
        AccessData.setEn(10);
        AccessData.AddEn(0.5f);
        AccessData.AddEn(0.5f);
        Assert.Equal(11, AccessData.getEn());

        // The one-argument form follows this test's saved exp: run and jump have none, while
        // en_exp was raised past level 255 above. The two-argument form takes the level given.
        Assert.Equal(2.05f, AccessData.getAttVal(Run), 3);
        Assert.Equal(100, AccessData.getAttVal("jump_exp"));
        Assert.Equal(-101, AccessData.getAttVal("en_exp"));
        Assert.Equal(6.5f, AccessData.getAttVal(255, "climb_exp"), 3);
        Assert.Equal(20, AccessData.getAttVal(255, "int_exp"));
    }

    [Fact]
    public void Wallets_PickUpsPayThePocketGameOverBanksLabelShowsBalance()
    {
        var r = Host.Run("CoinSystem", 3.5f);
        // Seven coins are in the pocket at the game over and get banked. Withdrawing 5 moves them
        // back to the pocket, 1000 is refused, and the balance is 7 − 5 = 2.
        Assert.Equal("7", r.Texts["pocket at game over"]);
        Assert.Equal("5: True, 1000: False, pocket 5", r.Texts["withdraw"]);
        Assert.Equal(2, CoinSystem.balance());
        Assert.Equal("2", r.Texts["coin label"]);
    }

    [Fact]
    public void Wallets_ShortBalancesRefused()
    {
        // A fresh save has nothing banked, so both withdrawals fail, and the failed gem withdrawal
        // writes no GlobalSave.limitgem key.
        Assert.False(CoinSystem.withdraw(1));
        Assert.False(GemSystem.withdraw(3));
        Assert.False(PlayerPrefs.HasKey("GlobalSave.limitgem"));
        GemSystem.gemInPocket = 20;
        // deposit2 banks the 20 in the pocket; withdrawing 3 leaves 17 banked and 3 in the pocket,
        // and 18 is then more than the balance.
        GemSystem.deposit2();
        Assert.True(GemSystem.withdraw(3));
        Assert.Equal(17, GemSystem.balance());
        Assert.Equal(3, GemSystem.gemInPocket);
        Assert.False(GemSystem.withdraw(18));
    }

    [Fact]
    public void CashShop_PurchasesAnswerUnpaid_AdsOpenFreeGems_BackReturns()
    {
        NewStoreConnection();
        // Offline the store still initializes, but with PaidPurchases at 0 each purchase fails
        // with PaymentDeclined, no gems are shown and the ad panel reports No Internet.
        var r = Host.Run("Free Ver Cash Shop", 3.1f);
        Assert.StartsWith("IAP: Init.. | OnInitialized: PASS", r.Texts["report"]);
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'gem_pack', PurchaseFailureReason: PaymentDeclined", r.Texts["report"]);
        Assert.Contains("Product: 'infinity_gem'", r.Texts["report"]);
        Assert.Equal("0", r.Texts["gems shown"]);
        Assert.False(PlayerPrefs.HasKey("GlobalSave.limitgem"));
        Assert.Equal("on screen", r.Texts["free gems dialog"]);
        Assert.Equal("No Internet", r.Texts["ad panel"]);
        // The run visits the shop and then town5, the back scene set in the constructor.
        Assert.Equal(new[] { "Free Ver Cash Shop", "town5" }, r.Scenes);
    }

    [Fact]
    public void CashShop_OnlyAPaidPurchaseGrants_UnlimitedHidesTheButtons()
    {
        NewStoreConnection();
        // With one paid purchase, gem_pack is granted and 660 gems show, then infinity_gem fails,
        // so no unlimited key is saved.
        StoreStandIn.PaidPurchases = 1;
        var r = Host.Run("Free Ver Cash Shop", 1.5f);
        Assert.Contains("+gem_pack", r.Texts["report"]);
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'infinity_gem'", r.Texts["report"]);
        Assert.Equal("660", r.Texts["gems shown"]);
        Assert.Equal("shown", r.Texts["purchase buttons"]);
        Assert.False(PlayerPrefs.HasKey("GlobalSave.limitgem"));

        // Paid unlimited gems: withdrawing is free while the key lasts, resetgem ends it.
        NewStoreConnection();
        StoreStandIn.PaidPurchases = 2;
        Host.Run("Free Ver Cash Shop", 1.5f);
        // The first run pays both purchases; this short second run only reads the saved state,
        // with the buttons hidden and 999999 shown.
        r = Host.Run("Free Ver Cash Shop", 0.2f);
        Assert.Equal("hidden", r.Texts["purchase buttons"]);
        Assert.Equal("999999", r.Texts["gems shown"]);
        // While the key lasts, withdrawing 500000 leaves the balance at 999999; after resetgem
        // even 1 gem is refused.
        Assert.True(GemSystem.withdraw(500000));
        Assert.Equal(999999, GemSystem.balance());
        GemSystem.resetgem();
        Assert.False(GemSystem.withdraw(1));
    }

    [Fact]
    public void FreeGems_NoInternetOffline_NoFillOnline_NoGemPaid()
    {
        Assert.Equal("No Internet", Host.Run("GetFreeGemDlg", 1f).Texts["ad panel"]);
        using (var server = LocalServer.Start())
        {
            Environment.SetEnvironmentVariable("WWW_REDIRECT", server.BaseUrl);
            // With a server reachable but VideosAvailable left at 0 by the constructor, the panel
            // reports No Fill instead, and neither case writes GlobalSave.gem.
            Assert.Equal("No Fill", Host.Run("GetFreeGemDlg", 1f).Texts["ad panel"]);
        }
        Assert.False(PlayerPrefs.HasKey("GlobalSave.gem"));
    }

    [Fact]
    public void FreeGems_ACompletedVideoPaysTwentyOnce_TestScreenCountsIt()
    {
        using (var server = LocalServer.Start())
        {
            Environment.SetEnvironmentVariable("WWW_REDIRECT", server.BaseUrl);
            // With two videos, the dialog uses one, pays 20 gems and leaves the screen, and the
            // second is left for Talvenor_testcode.
            GoogleMobileAdsDemoScript.VideosAvailable = 2;
            var r = Host.Run("GetFreeGemDlg", 1f);
            Assert.Equal("off screen", r.Texts["free gems dialog"]);
            Assert.Equal(20, PlayerPrefs.GetFloat("GlobalSave.gem"));
        }
        // One video is left for the test screen: shown, watched and collected.
        var t = Host.Run("Talvenor_testcode", 1.2f);
        Assert.Equal("shown", t.Texts["show button after the request"]);
        Assert.Equal("Reward = 1", t.Texts["reward"]);
        // The test screen's reward adds no gems, so the saved total stays 20.
        Assert.Equal(20, PlayerPrefs.GetFloat("GlobalSave.gem"));
    }

    [Fact]
    public void DuckCreation_FirstDuckFromFirstListSavedInSlotZero()
    {
        var r = Host.Run("DuckCreation", 2.6f);
        // The first duck offers the items of the first list, is named Izzy and is saved in slot 0
        // with its body color and eye 2 before the scene returns to town5.
        Assert.Equal("egg1 egg, egg2 egg, eye2 eye, hair1 hair, texture2 texturebody", r.Texts["item buttons"]);
        Assert.Equal("IZZY JOINED YOUR TEAM", r.Texts["confirm"]);
        Assert.True(DuckCreator.hasIndexSave(0));
        Assert.Equal("Izzy", PlayerPrefs.GetString("duckData0_name"));
        Assert.Equal("0.4,0.7,1,1", PlayerPrefs.GetString("duckData0_bodyColor"));
        Assert.Equal(2, PlayerPrefs.GetInt("duckData0_eye"));
        Assert.Equal("town5", r.Scene);
    }

    [Fact]
    public void DuckCreation_NextDuckFromBuyList_SavedNameRefused_NextFreeSlot()
    {
        // This first run fills slot 0, so the second run creates the next duck.
        Host.Run("DuckCreation", 2.6f);
        var r = Host.Run("DuckCreation", 2.6f);
        Assert.StartsWith("egg3 egg, eye3 eye, hair2 hair, hat1 hat, nohat unequiphat", r.Texts["item buttons"]);
        // The typed name izzy is refused even though its case differs from the saved Izzy, and the
        // duck then gets one of three names.
        Assert.Equal("izzy: You can't use this name.", r.Texts["name refused"]);
        Assert.True(DuckCreator.hasIndexSave(1));
        string name = PlayerPrefs.GetString("duckData1_name");
        Assert.Contains(name, new[] { "Mo", "Garrivia", "Ned" });
        Assert.Equal(name.ToUpper() + " JOINED YOUR TEAM", r.Texts["confirm"]);
        // Hair stays after the hat is taken off; the costume replaces the pattern.
        Assert.Equal(2, PlayerPrefs.GetInt("duckData1_hair"));
        Assert.Equal(0, PlayerPrefs.GetInt("duckData1_hat"));
        Assert.Equal(1, PlayerPrefs.GetInt("duckData1_costume"));
        // This run fills only slot 1, so slot 2 stays empty.
        Assert.False(DuckCreator.hasIndexSave(2));
    }
}
