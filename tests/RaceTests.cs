/*
 * Loads the Play scene and checks that the race HUD, the pause and complete screens, and the back
 * key follow the state set on GameController. Leaving a finished race is expected to save the
 * player's data and pass through FakeLoading before a menu page appears.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// The enabled flag on the HUD's UIButton is the marker for whether the race controls are on.
    /// </summary>
    static bool hudEnabled()
    {
        return UIPlay.instance.gameObject.GetComponent<UIButton>().isEnabled;
    }

    [Fact]
    public void RaceScreensFollowTheState()
    {
        Fresh.Start();
        Program.Run("scene Play");
        Assert.True(GameController.instance.startRace);
        Assert.Equal(GameState.Play, GlobalData.gameState);
        Assert.True(UIPlay.instance.gameObject.activeSelf);

        Program.Run("call GameController setState Pause");
        Assert.NotNull(UIPause.instance);
        Assert.False(UIPlay.instance.gameObject.activeSelf);

        Program.Run("call GameController setState Play");
        Assert.Null(UIPause.instance);
        Assert.True(UIPlay.instance.gameObject.activeSelf);
        Assert.True(hudEnabled());

        Program.Run("call GameController setState Complete");
        Assert.NotNull(UIComplete.instance);
        // The complete screen disables the HUD controls. Reset then shows the HUD and turns them
        // back on.
        Assert.False(hudEnabled());

        Program.Run("call UIControlInPlay reset");
        Assert.True(UIPlay.instance.gameObject.activeSelf);
        Assert.True(hudEnabled());
    }

    [Fact]
    public void BackKeyPausesResumesAndLeavesThroughLoading()
    {
        Fresh.Start();
        Program.Run("scene Play");
        Program.Run("key Escape");
        Assert.Equal(GameState.Pause, GlobalData.gameState);
        Assert.NotNull(UIPause.instance);
        Program.Run("key Escape");
        Assert.Equal(GameState.Play, GlobalData.gameState);
        Assert.Null(UIPause.instance);

        Program.Run("call GameController setState Complete");
        GameData.gold = 5;
        Program.Run("call GameData setPlayerName Bob");
        Program.Run("key Escape");
        // Gold was set only in memory. It appearing in PlayerPrefs shows that leaving saved all
        // the data.
        Assert.Equal(5, PlayerPrefs.GetInt("gold"));
        Assert.Equal("Bob", PlayerPrefs.GetString("playerName"));
        Assert.Equal(GameState.QuickStart, GlobalData.gameState);
        Assert.NotNull(FakeLoading.instance);

        // Within 1.5 seconds the loading object has removed itself and the quick-start page with
        // its header is built.
        Program.Run("wait 1.5");
        Assert.Null(FakeLoading.instance);
        Assert.NotNull(UIQuickStart.instance);
        Assert.NotNull(UIPublic.instance);
    }

    [Fact]
    public void BackKeyAfterACareerRaceClosesTheAdThenTheRateDialogFirst()
    {
        Fresh.Start();
        GlobalData.currentRaceType = RaceType.CareerRace;
        Program.Run("scene Play");
        Program.Run("call GameController setState Complete");
        // The test builds the post-race stack by hand: complete screen disabled, rate dialog, and
        // the pop-up ad on top.
        UIComplete.instance.disableControl();
        Object.Instantiate(Resources.Load("UI/UIRate"));
        UIRate.instance.show();
        MoreGames.Instance.ShowLocalAd();

        Program.Run("key Escape");
        Assert.False(MoreGames.Instance.popAdObj.activeSelf);
        Assert.NotNull(UIRate.instance);

        Program.Run("key Escape");
        Assert.Null(UIRate.instance);
        Assert.True(UIComplete.instance.gameObject.GetComponent<UIButton>().isEnabled);
        // Closing the rate dialog re-enables the complete screen without starting to leave.
        Assert.Null(FakeLoading.instance);

        Program.Run("key Escape");
        // After a career race, leaving returns to the career page instead of quick start.
        Assert.Equal(GameState.CareerUI, GlobalData.gameState);
        Program.Run("wait 1.5");
        Assert.NotNull(UICareerMode.instance);
    }
}
