/*
 * Builds a "more games" list from a text asset whose lines come in groups of three (title, package
 * id, description). It also toggles three panels (more games, quit and a pop-up ad) and opens Play
 * Store detail pages. Clicks on the first three links are saved in PlayerPrefs. Once all three
 * have been clicked, ShowLocalAd stops showing the pop-up.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class MoreGames : MonoBehaviour
{
    private const string pre_url  =  "https://play.google.com/store/apps/details?id=";
    public Texture[] icon_sprite;
    public Texture[] big_sprite;
    public TextAsset gameInfo;
    public GameObject moreGameObj;
	public GameObject quitGameObj;
	public GameObject popAdObj;
	private  Text title;
	private  Text des;
	private Button btn;

    String[] moregame_titles;
    String[] moregame_des;
    String[] moregame_url;

    public static int count;
    private bool isQuit_More;
	void Awake(){
        // SetContents runs before the duplicate check, so gameInfo must be assigned even on a copy
        // that is about to be destroyed; count is the number of parsed titles.
        SetContents();
        count = moregame_titles.Length;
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
	
	private static MoreGames _instance;
		public static MoreGames Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = FindObjectOfType(typeof(MoreGames)) as MoreGames;
				}
				return _instance;
			}
		}
		
        void Start() 
        {
            // Start registers this instance again and hides every panel, so all three start
            // inactive.
            _instance = this;
            HideAllObjs();
        }

        public void SetContents()
        {
            List<string> titles = new List<string>();
            List<string> dess = new List<string>();
            List<string> urls = new List<string>();
            string[] strs = gameInfo.text.Split('\n');
            for (int i = 0; i < strs.Length; i++)
            {
                if (string.IsNullOrEmpty(strs[i]))
                {
                    continue;
                }
                // The slot comes from the raw line index, so blank lines are skipped but still
                // advance it. For example, "Game A", "com.x.a", "Fun" give a title, a URL and a
                // description. A line in slot 1 without "com." is dropped, and the URL list then
                // shrinks relative to the titles.
                int tempCount = i % 3;
                // When the asset has fewer than three lines, each non-empty line logs an error and
                // nothing is added.
                if (strs == null || strs.Length < 3)
                {
                    Debug.LogError("contents has error.");
                    continue;
                }
                if (tempCount == 1 && strs[i].Contains("com."))
                {
                    urls.Add(strs[i]);
                }
                else if (tempCount == 0)
                {
                    titles.Add(strs[i]);
                }
                else if (tempCount == 2)
                {
                    dess.Add(strs[i]);
                }
            }

            moregame_titles = titles.ToArray();
            moregame_des = dess.ToArray();
            moregame_url = urls.ToArray();
        }

        public void DownloadForFree()
		{
			Debug.Log("download for free!");
		}
		
		public void DownGame()
		{
			Debug.Log("download game!");
		}
		
		public void HideAllObjs()
		{
			moreGameObj.SetActive(false);
			quitGameObj.SetActive(false);
			popAdObj.SetActive(false);
		}
		
		public void ShowLocalAd()
		{
            // Once all three links have been clicked, the pop-up is never shown again; otherwise
            // it replaces the other two panels.
            if (AllClickUrl()) return;
			popAdObj.SetActive(true);
			moreGameObj.SetActive(false);
			quitGameObj.SetActive(false);
		}

        public void OpenMoreGames()
        {
            CytarenSdk.Instance.OpenMoreGame();
        }

        public void OpenMoreGamesFromQuit()
        {
            CytarenSdk.Instance.OpenMoreGame();
        }
        
        public void CloseMoreGames()
        {
        }
        
        public void OpenQuitGame()
        {
            CytarenSdk.Instance.OpenMoreGame();
        }
        
        public void CloseQuitGame()
        {
            quitGameObj.SetActive(false);
        }

        public void ClosePopAd()
        {
            popAdObj.SetActive(false);
        }

        public void CloseApp()
        {
            Application.Quit();
        }
        
        public void RateApp()
        {
            RateCurApp();
        }

        public static void RateCurApp()
        {
            string appName = string.Empty;
            if (Application.platform != RuntimePlatform.Android)
                return;

            // The using blocks release the Java references. The package name comes from the
            // application context and builds the store page for this app.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            using (AndroidJavaObject currentActivityObject = currentActivity.Call<AndroidJavaObject>("getApplicationContext"))
            {
                appName = currentActivityObject.Call<string>("getPackageName");
            }
            Application.OpenURL(pre_url + appName);
        }
       
        private void SaveClickUrlIdx(int _idx)
        {
            // Only indices 0 to 2 are saved, as index + 1, so any stored value of 1 or more means
            // "clicked".
            if (_idx >= 0 && _idx <= 2)
                PlayerPrefs.SetInt("url_" + _idx, _idx + 1);
        }

        private bool AllClickUrl()
        {
            for (int i = 0; i < 3; i++)
            {
                // Any link never clicked (stored value below 1, with 0 as the default) makes the
                // result false.
                if (PlayerPrefs.GetInt("url_" + i, 0) < 1) return false;
            }
            return true;
        }

        public void ClickUrl(int _idx)
        {
            SaveClickUrlIdx(_idx);
            // _idx must be within the parsed URL list; the saved-click range (0 to 2) is checked
            // separately.
            Application.OpenURL(pre_url + moregame_url[_idx]);
        }

        public void ClickSpecialUrl(int _idx)
        {
            SaveClickUrlIdx(_idx);
            Application.OpenURL(pre_url + moregame_url[_idx]);
        }

        //for more game
        public Texture GetBannerIconTexture(int _idx)
        {
            // This getter and the ones below index the arrays directly, so callers must keep _idx
            // within each array's length.
            return icon_sprite[_idx];
        }

        public string GetBannerTitle(int _idx)
        {
            return moregame_titles[_idx];
        }

        public Texture GetNormalIconTexture(int _idx)
        {
            return icon_sprite[_idx];
        }

        public Texture GetBannerTexture(int _idx)
        {
            return big_sprite[_idx];
        }

        public string GetMoreGameTitle(int _idx)
        {
            return moregame_titles[_idx];
        }

        public string GetMoreGameDes(int _idx)
        {
            return moregame_des[_idx];
        }

        // Update is called once per frame
        void Update () {
	
		}
}
