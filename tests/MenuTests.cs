/*
 * Drives the main menu by text commands to Program.Run, which can call a method, press a key, type
 * into a field or click a widget. Each test then checks which page singletons exist, what
 * GlobalData.gameState holds, whether the home page's UIButton is enabled, and what PlayerPrefs
 * saved. Every test begins with Fresh.Start, so saved data and objects from earlier tests cannot
 * leak in.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SetStateShowsEachPage()
    {
        Fresh.Start();
        Assert.NotNull(UIHomePage.instance);
        // The shared header is absent on the home page and appears with the other pages.
        Assert.Null(UIPublic.instance);

        Program.Run("call MainMenuGameControl setState CareerUI");
        Assert.Null(UIHomePage.instance);
        Assert.NotNull(UICareerMode.instance);
        Assert.NotNull(UIPublic.instance);

        Program.Run("call MainMenuGameControl setState SelectMoto");
        Assert.Null(UICareerMode.instance);
        Assert.NotNull(UISelectMoto.instance);

        Program.Run("call MainMenuGameControl setState QuickStart");
        Assert.Null(UISelectMoto.instance);
        Assert.NotNull(UIQuickStart.instance);
        // The quick-start page is expected to sit directly under the menu's UI root.
        Assert.Equal(UIControlInMainMenu.instance.transform, UIQuickStart.instance.transform.parent);
        Assert.Equal(GameState.QuickStart, GlobalData.gameState);

        Program.Run("call MainMenuGameControl setState HomePage");
        Assert.Null(UIQuickStart.instance);
        Assert.Null(UIPublic.instance);
        Assert.NotNull(UIHomePage.instance);
    }

    [Fact]
    public void GoldMoneyAndAchievementShowOverTheHeaderAndBackKeyReturns()
    {
        Fresh.Start();
        Program.Run("call MainMenuGameControl setState CareerUI");
        // The getters are lambdas so that each assert reads the singleton as it is after the
        // command, not as it was before.
        var pages = new (string show, Func<UIBase> page)[] { ("showGold", () => UIGold.instance), ("showMoney", () => UIMoney.instance), ("showAchievement", () => UIAchievement.instance) };
        foreach (var (show, page) in pages)
        {
            Program.Run("call UIControlInMainMenu " + show);
            Assert.NotNull(page());
            Assert.NotNull(UIPublic.instance);
            // Each overlay replaces the career page rather than stacking on it. Escape brings that
            // page back with the state still CareerUI.
            Assert.Null(UICareerMode.instance);

            Program.Run("key Escape");
            Assert.Null(page());
            Assert.NotNull(UICareerMode.instance);
            Assert.Equal(GameState.CareerUI, GlobalData.gameState);
        }
    }

    [Fact]
    public void HomeDialogsTurnHomeControlsOffUntilTheBackKeyClosesThem()
    {
        Fresh.Start();
        UIButton home = UIHomePage.instance.gameObject.GetComponent<UIButton>();
        foreach (string show in new[] { "showDailyBonus", "showSetting", "showSale", "showExit" })
        {
            Program.Run("call UIControlInMainMenu " + show);
            // Each dialog adds one child under the menu root and disables the home controls.
            // Escape removes it and leaves a single child.
            Assert.Equal(2, UIControlInMainMenu.instance.transform.Count());
            Assert.False(home.isEnabled);

            Program.Run("key Escape");
            Assert.Single(UIControlInMainMenu.instance.transform);
            Assert.True(home.isEnabled);
        }
        // Every Escape in the loop closed a dialog, so none of them reached the quit dialog.
        Assert.False(MoreGames.Instance.quitGameObj.activeSelf);

        Program.Run("call UIControlInMainMenu showPopWindow");
        Assert.NotNull(UIPopWindow.instance);
        Program.Run("call MainMenuGameControl hidePopWindow");
        Assert.Null(UIPopWindow.instance);
    }

    [Fact]
    public void CreatePlayerSavesTheTypedNameOrPlayer()
    {
        StringWriter log = Fresh.Start();
        UIButton home = UIHomePage.instance.gameObject.GetComponent<UIButton>();
        Program.Run("call UIControlInMainMenu showCreateName");
        Assert.False(home.isEnabled);
        Program.Run("type inputField Ann");
        Program.Run("click btCreate");

        Assert.Null(UICreatePlayer.instance);
        Assert.True(home.isEnabled);
        Assert.Equal("Ann", PlayerPrefs.GetString("playerName"));
        Assert.Equal(1, PlayerPrefs.GetInt("hasCreateName"));
        // After a name is created, the home page holds the career hint as its only child.
        Assert.Equal("HintCareerMode(Clone)", UIHomePage.instance.transform.Single().name);
        Assert.Contains("AudioSource: Button_Press", log.ToString());

        Program.Run("call UIControlInMainMenu showCreateName");
        // The field is set directly to whitespace only. The save is expected to fall back to
        // "Player".
        Program.Find("inputField").GetComponent<UIInput>().value = "   ";
        Program.Run("click btCreate");
        Assert.Equal("Player", PlayerPrefs.GetString("playerName"));
        // The static field changes along with the pref, as setPlayerName writes both.
        Assert.Equal("Player", GameData.playerName);
    }

    [Fact]
    public void BackKeyWalksThePagesHomeThenOpensTheQuitDialog()
    {
        Fresh.Start();
        Program.Run("call MainMenuGameControl setState SelectMoto");
        Program.Run("key Escape");
        Assert.Equal(GameState.CareerUI, GlobalData.gameState);
        Assert.NotNull(UICareerMode.instance);
        Program.Run("key Escape");
        Assert.Equal(GameState.HomePage, GlobalData.gameState);
        Assert.NotNull(UIHomePage.instance);

        Program.Run("call MainMenuGameControl setState QuickStart");
        Program.Run("key Escape");
        Assert.NotNull(UIHomePage.instance);
        // From quick start, Escape goes straight home without passing through the career page.
        Assert.False(MoreGames.Instance.quitGameObj.activeSelf);

        Program.Run("key Escape");
        // Only an Escape on the home page itself opens the quit dialog.
        Assert.True(MoreGames.Instance.quitGameObj.activeSelf);
    }

    [Fact]
    public void BackKeyClosesEachKindOfPopWindowAndWaitsForLoading()
    {
        Fresh.Start();
        UIControlInMainMenu menu = UIControlInMainMenu.instance;
        Program.Run("call MainMenuGameControl setState SelectMoto");
        foreach (Action notEnough in new Action[] { () => menu.isShowGoldNotEnoughPop = true, () => menu.isShowMoneyNotEnoughPop = true })
        {
            // These steps build an open pop-up by hand: the page is disabled, the window is shown,
            // the general flag is set, and then one kind flag is set.
            UISelectMoto.instance.disableControl();
            menu.showPopWindow();
            menu.isShowPopWindow = true;
            notEnough();
            Program.Run("key Escape");
            Assert.Null(UIPopWindow.instance);
            // Escape clears the general flag and both not-enough flags, whichever kind was open.
            Assert.False(menu.isShowPopWindow || menu.isShowGoldNotEnoughPop || menu.isShowMoneyNotEnoughPop);
            Assert.True(UISelectMoto.instance.gameObject.GetComponent<UIButton>().isEnabled);
            Assert.Equal(GameState.SelectMoto, GlobalData.gameState);
        }

        Program.Run("call UIControlInMainMenu showMoney");
        UIMoney.instance.disableControl();
        menu.showPopWindow();
        menu.isShowPopWindow = menu.isShowVideoReward = true;
        // Gold changes only in memory here. The header label reads "7" afterwards, so closing the
        // video-reward pop-up refreshes it.
        GameData.gold = 7;
        Program.Run("key Escape");
        Assert.Null(UIPopWindow.instance);
        Assert.False(menu.isShowVideoReward);
        Assert.Equal("7", UIPublic.instance.lbGold.text);
        Assert.True(UIMoney.instance.gameObject.GetComponent<UIButton>().isEnabled);

        Program.Run("key Escape");
        Assert.NotNull(UISelectMoto.instance);
        // While a loading object exists, Escape changes nothing; the state stays SelectMoto.
        UnityEngine.Object.Instantiate(Resources.Load("UI/FakeLoading"));
        Program.Run("key Escape");
        Assert.Equal(GameState.SelectMoto, GlobalData.gameState);
    }
}
