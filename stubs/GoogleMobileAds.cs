// Stand-in for Google Mobile Ads (AdMob): no ad network here. LoadAd marks an ad loaded; showing
// uses it up and reports on the next frame, as a device does.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds
{
    public static class GoogleMobileAdsClientFactory
    {
        public static Android.InterstitialClient BuildInterstitialClient()
        {
            return new Android.InterstitialClient();
        }

        public static Android.RewardBasedVideoAdClient BuildRewardBasedVideoAdClient()
        {
            return new Android.RewardBasedVideoAdClient();
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class Reward : EventArgs
    {
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            Debug.Log("Banner: shown");
        }

        public void Hide()
        {
            Debug.Log("Banner: hidden");
        }
    }
}

namespace GoogleMobileAds.Android
{
    public class InterstitialClient
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdClosed;

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            // This marks the ad ready at once. The real SDK fetches it over the network, may fail,
            // and reports the outcome later.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowInterstitial()
        {
            loaded = false;
            Debug.Log("AdMob: interstitial shown");
            Host.nextFrame.Add(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
        }
    }

    public class RewardBasedVideoAdClient
    {
        bool loaded;

        public event EventHandler<Reward> OnAdRewarded;

        public void CreateRewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowRewardBasedVideoAd()
        {
            loaded = false;
            Debug.Log("AdMob: rewarded video shown");
            // Only OnAdRewarded is raised here, with an empty Reward, one frame later. The real
            // SDK also reports opening and closing, and it gives the reward's type and amount.
            Host.nextFrame.Add(() => OnAdRewarded?.Invoke(this, new Reward()));
        }
    }

    // The banner client the SDK declares; it makes its banner through BannerView.
    public class BannerClient
    {
    }
}
