using System;
using System.Linq;
using UnityEngine;
using EvteVan.Facebook;
using Xunit;

/// <summary>The Facebook log-in with data sync (job 40) and the friend race (job 41), against the local server.</summary>
public class OnlineTests : GameTest, IDisposable
{
    readonly LocalServer server = LocalServer.Start();

    public OnlineTests()
    {
        Environment.SetEnvironmentVariable("WWW_REDIRECT", server.BaseUrl);
        SignIn(null, null);
    }

    public new void Dispose()
    {
        base.Dispose();
        SignIn(null, null);
        server.Dispose();
    }

    /// <summary>The sign-in settings: the user and friends the sign-in stand-in signs in.</summary>
    static void SignIn(string id, string friends)
    {
        Environment.SetEnvironmentVariable("FB_USER_ID", id);
        Environment.SetEnvironmentVariable("FB_FRIENDS", friends);
    }

    [Fact]
    public void LogIn_FailsWithNoUser_ThenUploadsSaveAndRatingFetchesFriendsAndShowsStart()
    {
        var r = Host.Run("LogInInterface", 2f);
        Assert.Equal("shown", r.Texts["log-in button"]);
        Assert.Equal("hidden", r.Texts["start button"]);
        Assert.False(PlayerPrefs.HasKey("FB_friend.count"));

        SignIn("1001", "2002:Bob,3003:Cat");
        AccessData.setExp(AccessData.typeEXP.expRun, 500);
        r = Host.Run("LogInInterface", 4f);
        Assert.Equal("hidden", r.Texts["log-in button"]);
        Assert.Equal("shown", r.Texts["start button"]);
        Assert.Equal("Your ducks are online. Press Start to race your friends!", r.Texts["says"]);
        Assert.Equal("ok; ducks 0:Quacky; stats [500,0,0,0,0,0,0,500]; ratings {\"1\":500}", r.Texts["downloaded"]);
        Assert.Equal("2002:Bob, 3003:Cat", r.Texts["friend list"]);
        Assert.Equal("Cat", PlayerPrefs.GetString("FB_friend.name.1"));
        Assert.Equal("Cat", FBUserContainer.Load().FBUsers[1].name);
        Assert.Equal("UI Duck Select", r.Scenes[1]);

        // Another user with no friends, on the same save, gets none of Ann's.
        SignIn("4004", "");
        r = Host.Run("LogInInterface", 4f);
        Assert.Equal("", r.Texts["friend list"]);
    }

    [Fact]
    public void FriendRace_ShowsTheDucksTheFriendSyncedPicksTheStrongestAndLoadsARace()
    {
        // The friend's game: two ducks, run trained, synced by the log-in as the friend.
        SignIn("2002", "");
        PlayerPrefs.SetString("duckData0_name", "Puddles");
        PlayerPrefs.SetString("duckData1_name", "Breeze");
        AccessData.setExp(AccessData.typeEXP.expRun, 900);
        Host.Run("LogInInterface", 2.5f);

        // The player's save after their own log-in: one friend, no ducks trained.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("FB_friend.count", 1);
        PlayerPrefs.SetString("FB_friend.id.0", "2002");
        PlayerPrefs.SetString("FB_friend.name.0", "Bob");
        PlayerPrefs.SetString("FB_friend.pic.0", "http://facebook-pictures.invalid/2002/picture");
        var r = Host.Run("onlineselectfriend", 2.5f);
        Assert.Equal("2002:Bob (picture loaded)", r.Texts["friends"]);
        Assert.Equal("Bob 's Duck", r.Texts["heading"]);
        // Equal stats: the later duck wins.
        Assert.Equal("Breeze", r.Texts["strongest duck"]);
        Assert.Equal("2", r.Texts["selected slot"]);
        Assert.Equal("10 0 0 0 0 0 0", r.Texts["levels r/j/s/f/c/i/e"]);
        Assert.Equal("2002 duck 1", r.Texts["match"]);
        Assert.Equal("50", r.Texts["gold for a win"]);
        Assert.StartsWith("area_", r.Scenes[1]);
        // The first rival races as the friend's picked duck, at the speeds of its levels (run 10).
        Assert.StartsWith("DUCK 1 (2002_duck1): 2.22/2.05/2.05, DUCK 2 (duck_rotate_able(Clone)): 2.07/", r.Texts["race 1 racers (picture: run/swim/climb speeds)"]);
    }
}
