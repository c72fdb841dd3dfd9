/*
 * Connects the game to AdMob banners, interstitials and rewarded video, to Unity Ads rewarded
 * video, and to Play Store links, toasts and purchase callbacks, all from one persistent
 * singleton. Start calls OnInit. OnInit runs payment, video and ad setup once per process; the
 * AdMob interstitial and banner are set up only on Android. It then instantiates the more-games
 * prefab. Rewarded video goes through ShowVideoAd, which uses Unity Ads when it is ready and
 * otherwise falls back to AdMob. Completion reaches the caller through static delegate fields, so
 * ad state is shared by every caller. A one-hour video cooldown is kept in PlayerPrefs and
 * restored by InitVideoAd.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Android;

/// <summary>
/// Only the first instance survives Awake; the ad clients and callbacks below are static, so any
/// instance works on the same ads.
/// </summary>
public class CytarenSdk : MonoBehaviour {
    public const int POS_TOP = 0;
    public const int POS_BTOM = 1;

    public const int TYPE_BIG = 0;
    public const int TYPE_SMALL = 1;
	
    private const int AD_DURATION = 120;
    public GameObject moregameObj;
    private const string pre_url = "https://play.google.com/store/apps/developer?id=";
    public string UCAppId;
    public string UCAppName;
    public List<string> iapItemIntegrateId;
    public List<string> intouchIapItemOriginId;
    public List<string> iapItemOriginId;

    /// <summary>
    /// Running total touched only by TestPaySuc; being static, it lasts across scene loads within
    /// the process.
    /// </summary>
    private static int curCoin;

    private static int pause_index;
    private static int resume_index;
    private static bool homeAd;
    private static bool handAd;
    /// <summary>
    /// These clients are shared by all callers. interstitialAd and bannerView are created only by
    /// InitAd on Android and stay null elsewhere.
    /// </summary>
    private static InterstitialClient interstitialAd;
    private static BannerClient bannerAd;
	private static RewardBasedVideoAdClient videoAd;
	private static BannerView bannerView;
	/// <summary>
	/// ShowVideoAd treats an empty id as having no AdMob fallback and only shows a toast.
	/// </summary>
	private static string admobVideoId = "YOUR_ADMOB_REWARDED_VIDEO_ID";
	/// <summary>
	/// Callback for the current AdMob rewarded video, stored by ShowVideoAd and run on reward; each
	/// new request replaces it.
	/// </summary>
	private static System.Action admobVideoComplete;

    public static event Action VideoComplete;
    /// <summary>
    /// OnPaySuccess and PaySuccessInTouch invoke this directly, so a handler must be subscribed
    /// before a purchase result arrives.
    /// </summary>
    public static event Action<string> PaySuccess;
    public string logInfo
    {
        get{return _log;}
    }

    private GameObject curMoreGameObj;

    /// <summary>
    /// Creates a new copy on every call and keeps a reference only to the latest one; a null prefab
    /// means no more-games object is created.
    /// </summary>
    void InitMoreGame()
    {
        if(moregameObj!=null)
        {
            curMoreGameObj = Instantiate(moregameObj) as GameObject;
        }
    }


    public void RateApp()
    {
		MoreGames.RateCurApp();
    }

    public void OpenMoreGame()
    {
        // Opens the store developer page: the fixed URL prefix followed by dev_name.
        Application.OpenURL(pre_url + dev_name);
    }

    public void CloseMoreGame()
    {
    }

    public void OnQuitGame()
    {
        QuitGameNormal.Instance.ShowUI();
    }

    public void CloseQuitGame()
    {
        QuitGameNormal.Instance.UnShowUI();
    }

	public static bool IsInitSuc = false;
	public string uMengKey;
	public static bool IsAdInitDone = false;
    /// <summary>
    /// IsAdInitDone is static, so payment, video and ad setup happen once per process even across
    /// repeated calls or several instances. InitMoreGame sits outside the guard and runs on every
    /// call.
    /// </summary>
    public void OnInit()
    {
        if (!IsAdInitDone)
        {
            IsAdInitDone = true;
            InitPay();
            InitVideoAd();
            InitAd();
		}
        InitMoreGame();
    }

    public void InitVideoAd()
    {
        // The second argument is Unity Ads test mode, here off.
        Advertisement.Initialize(unityVideoId, false);
        // Restores the stored end of the cooldown. With nothing stored, the default is the current
        // time, so the cooldown is over almost at once. The value is written with ToString and
        // read with Parse, both under the current culture.
        nextWatchDateTime = System.DateTime.Parse(PlayerPrefs.GetString(watchVideoTimeTag, System.DateTime.Now.ToString()));
        CreateVideoAd();
    }

    public void TestVideoSuc()
    {
        Debug.Log("watch video suc!!");
    }

    /// <summary>
    /// Requests the next interstitial as soon as one closes, so a later ShowInterstitial can find
    /// one loaded.
    /// </summary>
    private void OnAdClosed(object sender, EventArgs e)
    {
        LoadInterstitialAd();

    }
	//admob video
	private static void OnRewardedVideoComplete(object sender, Reward _reward)
	{
		// Does nothing when no callback is stored, for example after PlayVideo() with no argument.
		if (admobVideoComplete != null)
			admobVideoComplete();
	}

	private static void CreateVideoAd()
	{
		videoAd = (RewardBasedVideoAdClient)GoogleMobileAds.GoogleMobileAdsClientFactory.BuildRewardBasedVideoAdClient();
		videoAd.CreateRewardBasedVideoAd();
		// Removing before adding keeps a single subscription if CreateVideoAd runs again.
		videoAd.OnAdRewarded -= OnRewardedVideoComplete;
		videoAd.OnAdRewarded += OnRewardedVideoComplete;
		// Loading starts at once so a video may be ready by the first request.
		LoadAdmobVideoAd();
	}

	private static void LoadAdmobVideoAd()
	{
		AdRequest.Builder builder = new AdRequest.Builder ();
		AdRequest request = builder.Build ();
		videoAd.LoadAd(request, admobVideoId);
	}

	private static void PlayAdmobVideoAd()
	{
		// Only a loaded video is shown; otherwise a load starts and nothing is shown, so the
		// caller must try again later.
		if (videoAd.IsLoaded ()) {
            videoAd.ShowRewardBasedVideoAd();
		} else {
			LoadAdmobVideoAd ();
		}
	}
	//admob video
	private void CreateBannerAd()
	{
		// Smart-size banner anchored to the bottom and loaded immediately; it is reached later
		// through the static bannerView.
		bannerView = new GoogleMobileAds.Api.BannerView(adBannerId, GoogleMobileAds.Api.AdSize.SmartBanner, GoogleMobileAds.Api.AdPosition.Bottom);
		AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
        bannerView.LoadAd(request);

	}

    /// <summary>
    /// Needs the bannerView from CreateBannerAd, which only runs on Android; it reloads the same
    /// view with a fresh request.
    /// </summary>
    public void LoadBannerAd()
    {
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        bannerView.LoadAd(request);

    }
    /// <summary>
    /// Like ShowBannerAd, this acts on bannerView directly, so it depends on CreateBannerAd having
    /// run.
    /// </summary>
    public void HideBannerAd()
    {
		bannerView.Hide();
    }

    public void ShowBannerAd()
    {
		bannerView.Show();
    }

    /// <summary>
    /// Creates the interstitial without loading it. The first load happens when
    /// ShowAdmobInterstitialAd finds nothing loaded, and each close then triggers the next load
    /// through OnAdClosed.
    /// </summary>
    private void CreateInterstitialAd()
    {
        interstitialAd = (InterstitialClient)GoogleMobileAds.GoogleMobileAdsClientFactory.BuildInterstitialClient();
        interstitialAd.CreateInterstitialAd(adUnitId);
        interstitialAd.OnAdClosed -= OnAdClosed;
        interstitialAd.OnAdClosed += OnAdClosed;
    }

    private void LoadInterstitialAd()
    {
        AdRequest.Builder builder = new AdRequest.Builder();
        AdRequest request = builder.Build();
        interstitialAd.LoadAd(request);
    }

    private void ShowAdmobInterstitialAd()
    {
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.ShowInterstitial();
        }
        else
        {
            LoadInterstitialAd();
        }
    }

	/// <summary>
	/// Entry point for rewarded video; the callback runs only for a completed Unity Ads view or a
	/// granted AdMob reward.
	/// </summary>
	public static void PlayVideo(System.Action _videoComplete=null)
	{
        ShowVideoAd(_videoComplete);
	}

    private string adTag()
    {
        string str = string.Empty;
        if (str == null || str.Trim().Length == 0)
        {
            return "default";
        }
        return str;
    }

    private static CytarenSdk _instance;
    /// <summary>
    /// Falls back to a scene search when Awake has not registered an instance yet; it returns null
    /// if none exists.
    /// </summary>
    public static CytarenSdk Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CytarenSdk)) as CytarenSdk;
            }

            return _instance;
        }
    }

	/// <summary>
	/// The first instance to wake keeps itself and survives scene loads; any later one destroys its
	/// GameObject and stops. The name is set first, so every instance is named CytarenSdk.
	/// </summary>
	void Awake()
	{
        name = "CytarenSdk";
		if(_instance != null)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			_instance = this;
		}
		
		DontDestroyOnLoad(this);
	}

    void InitPay()
    {
		Debug.Log("Start InitSDK!");
    }

    public void InitPaySucess()
    {

        IsInitSuc = true;
    }

    public void OnPaySuccess(string _id)
    {
        PaySuccess(_id);
    }

    /// <summary>
    /// Expects "itemId;orderId". For example, "coins100;A1" raises PaySuccess("coins100") and then
    /// deletes order "A1". Input with no ';' is ignored.
    /// </summary>
    public void PaySuccessInTouch(string _goods_id)
    {
        string[] arry = _goods_id.Split(';');
        if (arry == null) return;
        if (arry.Length < 2) return;
        PaySuccess(arry[0]);
        DeleteOrderId(arry[1]);
    }
    /// <summary>
    /// Linear, case-sensitive search of iapItemOriginId that returns the first matching index, or
    /// -1 when nothing matches.
    /// </summary>
    public int GetItemIdx(string _itemName)
    {
        for(int i=0;i< iapItemOriginId.Count;i++)
        {
            if (_itemName.Equals(iapItemOriginId[i]))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Inverse of GetItemIdx; any out-of-range index, including -1, yields an empty string.
    /// </summary>
    public string GetIteamName(int _idx)
    {
        if (_idx < 0 || _idx >= iapItemOriginId.Count)
            return string.Empty;
        return iapItemOriginId[_idx];
    }

    public void DeleteOrderId(string _orderId)
    {
        // Java-side calls in this class go through currentActivity and are skipped while it is
        // null.
        if (currentActivity != null)
            currentActivity.CallStatic("deleteOrderId", _orderId);
    }

    /// <summary>
    /// Out-of-range indices return silently; a valid index is turned into its origin id and passed
    /// to the string overload.
    /// </summary>
    public void PayFor(int _idx)
    {
		string itemString = string.Empty;
        if (_idx < 0 || _idx >= iapItemOriginId.Count)
            return;
        itemString = iapItemOriginId[_idx];
        PayFor(itemString);
    }

    public void PayFor(string _pId)
    {
    }

    public void ReleaseSdk()
    {
        Debug.Log("OnDestroy!");
    }

	//ad



    private void InitAd()
    {
        // Off Android the AdMob interstitial and banner are never created, which is why
        // ShowInterstitial checks the platform too.
        if (Application.platform != RuntimePlatform.Android)
            return;
		CreateInterstitialAd();
		CreateBannerAd();
    }

    /// <summary>
    /// True when either network can play now: Unity Ads on the default placement, or a loaded AdMob
    /// video. These match the two branches of ShowVideoAd.
    /// </summary>
    static bool IsVideoReady()
    {
        if (IsReady("rewardedVideo"))
            return true;
        if (videoAd != null && videoAd.IsLoaded())
            return true;
        return false;
    }

    /// <summary>
    /// Prefers a rewarded video, shown with no completion callback, and falls back to an
    /// interstitial.
    /// </summary>
    public void ShowInterstitialAndVideoAd() 
    {
        if (IsVideoReady())
        {
            PlayVideo();
        }
        else
        {
            ShowInterstitial();
        }
    }

    
    public void ShowInterstitial()
    {
        // Returning here keeps non-Android calls away from interstitialAd, which exists only on
        // Android.
        if (Application.platform != RuntimePlatform.Android)
            return;
        ShowAdmobInterstitialAd();
        // Records the attempt time even when nothing was loaded and only a load was started.
        curTime = Time.time;
    }

    public void CloseBanner()
    {
		HideBannerAd();
    }

    public void OnExit()
    {
        if (currentActivity != null)
            currentActivity.CallStatic("OnQuit");
    }


    void VideoSuc()
    {
        Debug.Log("Video Suc!!!");
    }

    public void ToastTextTest(string _text)
    {
        if (currentActivity != null)
            currentActivity.CallStatic("ToastText", _text);
    }

    void OnGUI()
    {
    }

    // Use this for initialization
    void Start()
    {
        OnInit();
    }

    public void TestPaySuc(string _id)
    {
        // Test hook: adds 100 to the static total and toasts it; for example, two calls from 0
        // show 200.
        curCoin += 100;
        showToast("get total coin===" + curCoin);
    }
    // Update is called once per frame
    void Update()
    {   
    }


    public static void showToast(string msg)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject mContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // A Toast must be built on the Android UI thread, so the work is posted through
        // runOnUiThread; 1 is Toast.LENGTH_LONG.
        mContext.Call("runOnUiThread", new AndroidJavaRunnable(() => {
            using (AndroidJavaClass Toast = new AndroidJavaClass("android.widget.Toast"))
            {
                AndroidJavaObject javaObject = Toast.CallStatic<AndroidJavaObject>("makeText", mContext, msg, 1);
                javaObject.Call("show");
            }
        }));
    }

    private bool IsproIdLegal(string _id)
    {
        if (iapItemIntegrateId.Contains(_id))
            return true;
        return false;
    }

    public string GetProductId(int _idx)
    {
        string _id = "id is null";
        return _id;
    }

    /// <summary>
    /// Asks the Java side for SKU info and falls back to the given price when there is no activity
    /// or the answer is null, empty or a single character. For example, an answer of "$" yields
    /// _price.
    /// </summary>
    public string GetProductInfo(string _product_id, string _price)
    {
        string info = _price;
        if (currentActivity != null)
        {
            info = currentActivity.CallStatic<string>("getSkuInfo", _product_id);
            if (info == null || info.Equals(string.Empty) || info == string.Empty || info.Length < 2)
            {
                info = _price;
            }
        }

        return info;
    }

    public string GetProductIdentifier(string id)
    {
        return id;
    }

    private string _log;

    public static bool isShowing
    {
        get { return Advertisement.isShowing; }
    }

    /// <summary>
    /// Indicates whether Unity Ads is supported on current platform.
    /// </summary>
    public static bool isSupported
    {
        get { return Advertisement.isSupported; }
    }

    public static bool isInitialized
    {
        get { return Advertisement.isInitialized; }
    }

    public static bool IsReady()
    {
        return IsReady(null);
    }

    public static bool IsReady(string zoneID)
    {
        // An empty zone id becomes null, and readiness is then checked for the default placement
        // by passing null in every case.
        if (string.IsNullOrEmpty(zoneID))
        {
            zoneID = null;
        }
        return Advertisement.IsReady(null);

    }

        /// <summary>
        /// If Unity Ads is ready, the video plays there. Otherwise it plays on AdMob if a video is
        /// loaded. If not, an AdMob load is started (when an id is set) and a "not ready" toast is
        /// shown.
        /// </summary>
        public static void ShowVideoAd(System.Action handleFinished)
        {
            if (!IsReady("rewardedVideo"))
            {
            if (admobVideoId == string.Empty)
            {
                showToast("Sorry,video is not ready ,please wait !");
            }
            else
            {

                if (videoAd.IsLoaded())
                {
                    PlayAdmobVideoAd();
                    // Stored for OnRewardedVideoComplete, which runs it when AdMob grants the
                    // reward.
                    admobVideoComplete = handleFinished;
                }
                else
                {
                    LoadAdmobVideoAd();
                    showToast("Sorry,video is not ready ,please wait !");
                }
            }
                return;
            }
        // On the Unity Ads path, handleFinished runs only for a Finished result.
        ShowAd ("rewardedVideo", handleFinished);

    }

    private static System.DateTime lastWatchDateTime;
    private static System.DateTime nextWatchDateTime;
    private static string lastWatchVideoTime = string.Empty;
    /// <summary>
    /// PlayerPrefs key that holds the end time of the cooldown.
    /// </summary>
    private static string watchVideoTimeTag = "watchVideoTime";
    /// <summary>
    /// Cooldown length in seconds, one hour.
    /// </summary>
    private static float collingDownTime = 3600f;

    public static void SetLastWatchTime()
    {
        // Call after a video is watched: the end of the cooldown becomes now plus 3600 s and is
        // saved at once.
        nextWatchDateTime = System.DateTime.Now.AddSeconds(collingDownTime);
        PlayerPrefs.SetString(watchVideoTimeTag, nextWatchDateTime.ToString());

    }

    public static bool IsCoolingDownOver()
    {
        // True only strictly after the stored end; at the exact end instant the cooldown still
        // counts as running.
        int res = System.DateTime.Compare(System.DateTime.Now, nextWatchDateTime);
        if (res > 0)
        {
            return true;
        }
        return false;

    }

    public static string GetCoolingDownTime()
    {
        System.TimeSpan span = nextWatchDateTime - System.DateTime.Now;
        // Uses only the Minutes and Seconds parts, so hours are dropped: 59 min 7 s shows "59:07",
        // and exactly 1 h shows "00:00". After the end, the parts are negative.
        return string.Format("{0:D2}:{1:D2}", span.Minutes, span.Seconds);
    }


    /// <summary>
    /// Show an ad.
    /// </summary>
    public static void ShowAd()
    {
        // Every overload passes null for omitted arguments into the five-argument ShowAd.
        ShowAd(null, null, null, null, null);
    }

    /// <summary>
    /// Show an ad.
    /// </summary>
    /// <param name="zoneID">A specific placement to show an ad at.</param>
    public static void ShowAd(string zoneID)
    {
        ShowAd(zoneID, null, null, null, null);
    }

    /// <summary>
    /// Show an ad.
    /// </summary>
    /// <param name="zoneID">A specific placement to show an ad at.</param>
    /// <param name="handleFinished">A delegate for when the ad finishes.</param>
    public static void ShowAd(string zoneID, System.Action handleFinished)
    {
        ShowAd(zoneID, handleFinished, null, null, null);
    }

    /// <summary>
    /// Show an ad.
    /// </summary>
    /// <param name="zoneID">A specific placement to show an ad at.</param>
    /// <param name="handleFinished">A delegate for when the ad finishes.</param>
    /// <param name="handleSkipped">A delegate for when the ad is skipped midway.</param>
    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped)
    {
        ShowAd(zoneID, handleFinished, handleSkipped, null, null);
    }

    /// <summary>
    /// Show an ad.
    /// </summary>
    /// <param name="zoneID">A specific placement to show an ad at.</param>
    /// <param name="handleFinished">A delegate for when the ad finishes.</param>
    /// <param name="handleSkipped">A delegate for when the ad is skipped midway.</param>
    /// <param name="handleFailed">A delegate for when the ad errors.</param>
    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed)
    {
        ShowAd(zoneID, handleFinished, handleSkipped, handleFailed, null);
    }

    /// <summary>
    /// Callbacks for the Unity Ads show in progress; static, so a new ShowAd replaces them before
    /// an earlier result arrives.
    /// </summary>
    private static System.Action _handleFinished;
    private static System.Action _handleSkipped;
    private static System.Action _handleFailed;
    private static System.Action _onContinue;
    /// <summary>
    /// Show an ad.
    /// </summary>
    /// <param name="zoneID">A specific placement to show an ad at.</param>
    /// <param name="handleFinished">A delegate for when the ad finishes.</param>
    /// <param name="handleSkipped">A delegate for when the ad is skipped midway.</param>
    /// <param name="handleFailed">A delegate for when the ad errors.</param>
    /// <param name="onContinue">A delegate indicating what to do after the ad ends in failure (and is skipped) or if it is shown again.</param>
    public static void ShowAd(string zoneID, System.Action handleFinished, System.Action handleSkipped, System.Action handleFailed, System.Action onContinue)
    {

        if (string.IsNullOrEmpty(zoneID))
        {
            zoneID = null;
        }

        _handleFinished = handleFinished;
        _handleSkipped = handleSkipped;
        _handleFailed = handleFailed;
        _onContinue = onContinue;

        // Readiness is checked on the default placement even when zoneID names another. When it is
        // not ready, the callbacks stay stored but none is called.
        if (Advertisement.IsReady(null))
        {
            Debug.Log("Showing ad now...");

            var options = new ShowOptions();
            // HandleShowResult receives the outcome and runs the stored callbacks.
            options.resultCallback = HandleShowResult;
            Advertisement.Show(zoneID, options);
        }
        else
        {
            UnityEngine.Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone {0} is not ready.", object.ReferenceEquals(zoneID, null) ? "default" : zoneID));
        }
    }

        /// <summary>
        /// Runs at most one of the finished, skipped or failed callbacks, matching the result, and
        /// then _onContinue for every result.
        /// </summary>
        private static void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");

                    if (!object.ReferenceEquals(_handleFinished, null))
                    {

                        _handleFinished();
                    }

                    break;
                case ShowResult.Skipped:
                    Debug.LogWarning("The ad was skipped before reaching the end.");

                    if (!object.ReferenceEquals(_handleSkipped, null))
                    {
                        _handleSkipped();
                    }

                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");

                    if (!object.ReferenceEquals(_handleFailed, null))
                    {
                        _handleFailed();
                    }

                    break;
            }

            if (!object.ReferenceEquals(_onContinue, null))
            {
                _onContinue();
            }
        }

	private AndroidJavaObject currentActivity;
	private AndroidJavaClass jc;
	/// <summary>
	/// Time.time of the last ShowInterstitial call on Android.
	/// </summary>
	private float curTime;
	private AndroidJavaObject mActivity;
	private static string debug_test = string.Empty;

	private bool isFirst;
	public string intouchAppId = string.Empty;
	public string intouchAppKey = string.Empty;
	public string curGamePackage=string.Empty;
	/// <summary>
	/// AdMob and Unity Ads identifiers used by CreateBannerAd, CreateInterstitialAd and
	/// InitVideoAd.
	/// </summary>
	private string adBannerId = "YOUR_ADMOB_BANNER_ID";
	private string adUnitId = "YOUR_ADMOB_INTERSTITIAL_ID";
	private string unityVideoId = "YOUR_UNITY_ADS_GAME_ID";
	/// <summary>
	/// Developer id appended to the store URL by OpenMoreGame.
	/// </summary>
	private string dev_name = "MiviNor+Games";
}
