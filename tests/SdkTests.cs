/*
 * Covers the SDK object: start-up and survival across scenes, rewarded video through the ad
 * frameworks, interstitials, the banner, the video cool-down, in-app item lookup and payment, and
 * Android-only toasts and rating. Ad results arrive on the next Host.Frame, so tests step a frame
 * before checking a reward.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class SdkTests
{
    [Fact]
    public void SdkStartsOnceAndItsObjectsOutliveTheScenes()
    {
        StringWriter log = Fresh.Start();
        CytarenSdk sdk = CytarenSdk.Instance;
        MoreGames more = MoreGames.Instance;
        Assert.True(CytarenSdk.IsAdInitDone);
        Assert.True(CytarenSdk.isInitialized);
        // Start-up shows the banner at once, since the first scene is not Play.
        Assert.Contains("Banner: shown", log.ToString());

        Program.Run("scene Play");
        Program.Run("scene MainMenu");
        Assert.Same(sdk, CytarenSdk.Instance);
        Assert.Same(more, MoreGames.Instance);
        Assert.Same(more.gameObject, QuitGameNormal.Instance.gameObject);
        // Switching scenes twice leaves exactly one root of each SDK object, so they are not built
        // again.
        Assert.Single(Host.Roots, root => root.name == "CytarenSdk");
        Assert.Single(Host.Roots, root => root.name == "MoreGames");
    }

    [Fact]
    public void RewardedVideoPaysThroughUnityAdsOrElseAdMob()
    {
        Fresh.Start();
        int paid = 0;
        CytarenSdk.PlayVideo(() => paid += 1);
        Assert.True(CytarenSdk.isShowing);
        Assert.Equal(0, paid);
        Host.Frame(0.1f);
        // Advertisement.Show queues its result for the next frame, and that result is Finished by
        // default, so the reward is paid only after the frame.
        Assert.Equal(1, paid);

        CytarenSdk.PlayVideo(() => paid += 10);
        // The first call is still showing, which makes IsReady false. The second call has to use
        // the other network, and both pay in the one frame: 1 + 10 + 100 = 111.
        CytarenSdk.PlayVideo(() => paid += 100);
        Host.Frame(0.1f);
        Assert.Equal(111, paid);
    }

    [Fact]
    public void RewardedVideoSkippedFailedOrNowhereToBeHadPaysNothing()
    {
        StringWriter log = Fresh.Start();
        int paid = 0;
        // A Skipped or Failed result logs a warning or an error and pays nothing.
        Advertisement.result = ShowResult.Skipped;
        CytarenSdk.ShowVideoAd(() => paid++);
        Host.Frame(0.1f);
        Assert.Contains("Warning: The ad was skipped", log.ToString());

        Advertisement.result = ShowResult.Failed;
        CytarenSdk.ShowVideoAd(() => paid++);
        Host.Frame(0.1f);
        Assert.Contains("Error: The ad failed", log.ToString());
        Assert.Equal(0, paid);

        CytarenSdk.ShowVideoAd(null);
        CytarenSdk.ShowVideoAd(null);
        // Calls with a null reward log no toast. After them, a call with a reward finds no video
        // ready, logs the toast and pays nothing.
        Assert.DoesNotContain("Toast:", log.ToString());
        CytarenSdk.ShowVideoAd(() => paid++);
        Host.Frame(0.1f);
        Assert.Contains("Toast: Sorry,video is not ready ,please wait !", log.ToString());
        Assert.Equal(0, paid);
    }

    [Fact]
    public void InterstitialLoadsThenShowsAndBannerFollowsTheScreen()
    {
        StringWriter log = Fresh.Start();
        CytarenSdk sdk = CytarenSdk.Instance;
        sdk.ShowInterstitial();
        Assert.DoesNotContain("interstitial shown", log.ToString());
        sdk.ShowInterstitial();
        Host.Frame(0.1f);
        sdk.ShowInterstitial();
        // The first call logs no show. By the third call, exactly two interstitials have been
        // logged as shown.
        Assert.Equal(2, log.ToString().Split("AdMob: interstitial shown").Length - 1);

        Program.Run("scene Play");
        // The last banner line tracks the state: hidden in Play, shown again once Escape pauses
        // the race.
        Assert.Equal("Banner: hidden", log.ToString().Split('\n').Last(line => line.StartsWith("Banner")).Trim());
        Program.Run("key Escape");
        Assert.Equal("Banner: shown", log.ToString().Split('\n').Last(line => line.StartsWith("Banner")).Trim());
    }

    [Fact]
    public void VideoCoolsDownForAnHourKeptInPlayerPrefs()
    {
        Fresh.Start();
        CytarenSdk.SetLastWatchTime();
        Assert.False(CytarenSdk.IsCoolingDownOver());
        // Right after watching, the time left prints as minutes and seconds of the hour, starting
        // just under 60:00.
        Assert.Equal("59:59", CytarenSdk.GetCoolingDownTime());
        // The pref stores when the cool-down ends, more than 59 minutes ahead.
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("watchVideoTime")) > DateTime.Now.AddMinutes(59));

        PlayerPrefs.SetString("watchVideoTime", DateTime.Now.AddSeconds(-1).ToString());
        // InitVideoAd rereads the end time from PlayerPrefs, so an end one second ago counts as
        // over.
        CytarenSdk.Instance.InitVideoAd();
        Assert.True(CytarenSdk.IsCoolingDownOver());
    }

    [Fact]
    public void InAppItemsAreFoundByIdAndPaidOnce()
    {
        Fresh.Start();
        CytarenSdk sdk = CytarenSdk.Instance;
        List<string> paid = new List<string>();
        Action<string> pay = id => paid.Add(id);
        CytarenSdk.PaySuccess += pay;
        try
        {
            Assert.Equal(1, sdk.GetItemIdx("coins_500"));
            Assert.Equal("unlock_all", sdk.GetIteamName(2));
            sdk.OnPaySuccess("coins_100");
            // PaySuccessInTouch pays for the id before the ';'.
            sdk.PaySuccessInTouch("coins_500;order7");
            Assert.Equal(new[] { "coins_100", "coins_500" }, paid);

            // A second purchase of the same id is not paid again.
            sdk.PaySuccessInTouch("coins_500");
            Assert.Equal(2, paid.Count);
            Assert.Equal(-1, sdk.GetItemIdx("gems"));
            Assert.Equal(string.Empty, sdk.GetIteamName(-1));
            // Out-of-range indexes, below 0 or past the last item, give an empty name instead of
            // throwing.
            Assert.Equal(string.Empty, sdk.GetIteamName(3));
        }
        finally
        {
            // PaySuccess is static, so the handler is removed even on failure to keep it out of
            // later tests.
            CytarenSdk.PaySuccess -= pay;
        }
    }

    [Fact]
    public void ToastAndRatingShowOnAndroidOnly()
    {
        StringWriter log = Fresh.Start();
        CytarenSdk.showToast("hello");
        Assert.Contains("Toast: hello", log.ToString());

        // On any platform but Android, toasts and the rating link write nothing to the log.
        Application.platform = RuntimePlatform.LinuxPlayer;
        CytarenSdk.showToast("quiet");
        MoreGames.RateCurApp();
        Assert.DoesNotContain("quiet", log.ToString());
        Assert.DoesNotContain("OpenURL", log.ToString());
    }
}
