using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty prefs, an empty pocket and offline (requests fail at a closed port here).</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("WWW_REDIRECT", Program.Offline);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
        PlayerPrefs.DeleteAll();
        CoinSystem.coinInPocket = 0;
        Engine.Reset();
    }

    public void Dispose() { Engine.Reset(); }

    /// <summary>Coins were picked up before the game over, and the game over banked them all.</summary>
    protected static void AssertCoinsBanked(Result r)
    {
        float picked = float.Parse(r.Texts["coins picked up"]);
        Assert.True(picked > 0);
        Assert.Equal(picked, CoinSystem.balance());
    }
}
