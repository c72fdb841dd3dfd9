/*
 * Tests the quit dialog, the more-games list, the local pop-up ad, the panel mask and the ad
 * carousel. Links are checked through the lines that opening a URL writes to the captured log.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MoreGamesTests
{
    /// <summary>
    /// The store prefix is followed by an application id. The developer line is matched whole.
    /// </summary>
    const string Store = "OpenURL: https://play.google.com/store/apps/details?id=";
    const string Developer = "OpenURL: https://play.google.com/store/apps/developer?id=MiviNor+Games";

    [Fact]
    public void QuitDialogRatesOpensMoreGamesClosesAndQuits()
    {
        StringWriter log = Fresh.Start();
        GameObject quitGame = MoreGames.Instance.quitGameObj;
        Program.Run("key Escape");
        Assert.True(quitGame.activeSelf);

        quitGame.GetComponent<RateMoreGame>().RateUs();
        Assert.Contains(Store + "com.mivinor.motoracing", log.ToString());
        quitGame.GetComponent<RateMoreGame>().OpenMoreGame();
        Assert.Contains(Developer, log.ToString());
        // The log is cleared, so the next asserts prove that QuitGameNormal logs both links by
        // itself.
        log.GetStringBuilder().Clear();
        QuitGameNormal.Instance.RateApp();
        QuitGameNormal.Instance.MoreGame();
        Assert.Contains(Store + "com.mivinor.motoracing", log.ToString());
        Assert.Contains(Developer, log.ToString());

        Program.Run("call CytarenSdk CloseQuitGame");
        Assert.False(quitGame.activeSelf);
        // Closing the dialog must not quit the app.
        Assert.False(Host.quit);

        Program.Run("key Escape");
        // The first press reopens the dialog, as at the start, and by the second the app has quit.
        Program.Run("key Escape");
        Assert.True(Host.quit);
        Assert.Contains("Application.Quit", log.ToString());
    }

    [Fact]
    public void RateAppOpensThisAppsStorePage()
    {
        StringWriter log = Fresh.Start();
        // The id is changed after start-up, so RateApp must read it at call time.
        Application.identifier = "com.example.bike";
        MoreGames.Instance.RateApp();
        Assert.Contains(Store + "com.example.bike", log.ToString());
    }

    [Fact]
    public void MoreGamesListsTheGamesAndShowsTheLocalAdUntilAllAreClicked()
    {
        StringWriter log = Fresh.Start();
        MoreGames more = MoreGames.Instance;
        more.OpenMoreGames();
        Assert.Contains(Developer, log.ToString());
        Assert.Equal(3, MoreGames.count);
        Assert.Equal("Bike Stunts", more.GetMoreGameTitle(1));
        Assert.Equal("Jump and flip on the ramps.", more.GetMoreGameDes(1));

        // The two clicks go through different methods. Both games count as visited, and one of
        // three is still left.
        more.ClickUrl(0);
        more.ClickSpecialUrl(1);
        Assert.Contains(Store + "com.mivinor.motorider", log.ToString());
        Assert.Contains(Store + "com.mivinor.bikestunts", log.ToString());
        more.ShowLocalAd();
        Assert.True(more.popAdObj.activeSelf);
        Assert.True(Platform.isFullScreenSmallShowing());

        more.ClosePopAd();
        more.ClickUrl(2);
        // Now all three games have been clicked, and the local ad no longer opens.
        more.ShowLocalAd();
        Assert.False(more.popAdObj.activeSelf);
    }

    [Fact]
    public void MaskShowsWhileAnyPanelIsUp()
    {
        Fresh.Start();
        MoreGames more = MoreGames.Instance;
        GameObject mask = more.gameObject.GetComponent<PanelMask>().mask;
        Assert.False(mask.activeSelf);
        foreach (GameObject panel in new[] { more.popAdObj, more.moreGameObj, more.quitGameObj })
        {
            panel.SetActive(true);
            // The mask follows its panels only on a frame, so a frame is stepped after each
            // toggle.
            Host.Frame(0.1f);
            Assert.True(mask.activeSelf);
            panel.SetActive(false);
            Host.Frame(0.1f);
            Assert.False(mask.activeSelf);
        }
    }

    [Fact]
    public void CarouselSlidesThroughItsThreePages()
    {
        Fresh.Start();
        MoreGames.Instance.ShowLocalAd();
        ScrollViewController scroll = MoreGames.Instance.popAdObj.GetComponent<ScrollViewController>();
        Program.Run("wait 0.5");
        Assert.Equal(0, UISdkInterstitial._index);
        // The first page sits at x 892, and its dot's red channel is 0 while selected.
        Assert.Equal(892f, scroll.content.localPosition.x);
        Assert.Equal(0f, scroll.dot1.color.r);

        Program.Run("wait 2");
        Assert.Equal(1, UISdkInterstitial._index);
        // Pages lie 892 units apart. The content is still easing in, so ranges are used instead of
        // exact values.
        Assert.InRange(scroll.content.localPosition.x, 0f, 10f);
        Assert.Equal(0f, scroll.dot2.color.r);
        Assert.Equal(255f, scroll.dot1.color.r);

        Program.Run("wait 4");
        Assert.Equal(2, UISdkInterstitial._index);
        Assert.InRange(scroll.content.localPosition.x, -892f, -880f);
        Assert.Equal(0f, scroll.dot3.color.r);

        Program.Run("wait 4");
        // After the third page the carousel wraps to the first page, at x 892 again.
        Assert.Equal(0, UISdkInterstitial._index);
        Assert.Equal(892f, scroll.content.localPosition.x);
    }
}
