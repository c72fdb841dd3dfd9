// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here. Ready once initialised
// and not showing; a shown ad reports its result on the next frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // How the next ad ends; a test may set another.
        public static ShowResult result = ShowResult.Finished;

        public static bool isInitialized { get; internal set; }

        public static bool isShowing { get; internal set; }

        public static bool isSupported
        {
            get { return Application.platform == RuntimePlatform.Android; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized && !isShowing;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            Debug.Log("Unity Ads: showing " + placementId);
            Host.nextFrame.Add(() =>
            {
                isShowing = false;
                options.resultCallback(result);
            });
        }
    }
}
