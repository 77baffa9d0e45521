using UnityEngine;
using Xunit;

public class MinigameTests : GameTest
{
    [Fact]
    public void Run1_GameOverPaysRunExpBanksCoinsAndEnds()
    {
        var r = Host.Run("minigamerun1");
        Assert.Equal("minigame_endscene", r.Scene);
        Assert.True(AccessData.getExp(AccessData.typeEXP.expRun) > 0);
        Assert.True(CoinSystem.balance() > 0);
    }
}
