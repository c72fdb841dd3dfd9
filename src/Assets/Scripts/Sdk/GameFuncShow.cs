/**
 * Shows or hides the banner for the screen that was last shown
 * */
public class GameFuncShow
{
    private static GameFuncShow _instance;
    public static GameFuncShow Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameFuncShow();
            }
            return _instance;
        }
    }

    /// <summary>
    /// This is a dirty flag. GameShowUpdate sets it, and FuncShowLogic acts at most once per
    /// setting.
    /// </summary>
    private bool isChanged;

    public void GameShowUpdate()
    {
        isChanged = true;
    }

    public void FuncShowLogic()
    {
        if (!isChanged)
        {
            return;
        }
        // The flag is cleared before the banner call, so a later GameShowUpdate is needed before
        // the banner is touched again.
        isChanged = false;
        // The banner is hidden during Play and shown in every other state.
        if (GlobalData.gameState == GameState.Play)
        {
            CytarenSdk.Instance.CloseBanner();
        }
        else
        {
            CytarenSdk.Instance.ShowBannerAd();
        }
    }
}
