/*
 * Switches the main-menu screens. Each show method hides the pages that would overlap, loads the
 * wanted panel prefab from Resources when its static instance is missing, and then calls its show.
 * Each hide method closes a dialog and usually gives input back to the home page. Full-screen
 * pages also bring up the shared UIPublic bar and set a matching isShow flag, which Update reads
 * so the Escape key can step back out. Update resolves Escape in a fixed priority: first an open
 * pop window, then the gold, money and achievement flags, then the current GlobalData.gameState.
 * Most transitions unload unused assets and force a garbage collection, and each one notifies
 * GameFuncShow.
 */
using System;
using UnityEngine;

/**
 * Classified UI Control for MainMenu
 * */
public class UIControlInMainMenu : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened controller and is cleared in OnDestroy. Update and
    /// UICreatePlayer.show reach this object through it.
    /// </summary>
    public static UIControlInMainMenu instance;

    /// <summary>
    /// Set by showAchievement. Update clears it when Escape leaves the achievement page by
    /// re-applying GlobalData.gameState.
    /// </summary>
    [HideInInspector] public bool isShowAchievement = false;
    /// <summary>
    /// Set by showGold and cleared by Update on the Escape press that leaves the gold page.
    /// </summary>
    [HideInInspector] public bool isShowGold = false;
    /// <summary>
    /// Set by showMoney and cleared by Update on the Escape press that leaves the money page.
    /// </summary>
    [HideInInspector] public bool isShowMoney = false;
    /// <summary>
    /// Update checks this before any other Escape case. This class only clears it, together with
    /// whichever pop-window sub-flag below was set.
    /// </summary>
    [HideInInspector] public bool isShowPopWindow = false;
    /// <summary>
    /// These sub-flags tell Update which kind of pop window is open. Update tests them in the order
    /// gold, money, video reward, and the first one set decides how Escape closes the window.
    /// </summary>
    [HideInInspector] public bool isShowMoneyNotEnoughPop = false;
    [HideInInspector] public bool isShowGoldNotEnoughPop = false;
    [HideInInspector] public bool isShowVideoReward = false;

    void Awake()
    {
        // Overwrites any earlier controller, so the newest one is the one that panels and Update
        // talk to.
        instance = this;
    }

    /// <summary>
    /// Closes the daily-bonus dialog and re-enables the home page that showDailyBonus disabled.
    /// Each step is skipped when that panel or page no longer exists.
    /// </summary>
    public void hideDailyBonus()
    {
        if (UIDailyBonus.instance != null)
        {
            UIDailyBonus.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.enableControl();
        }

        // This runs after the hide, so assets the closed dialog no longer references can be
        // unloaded; the collection then reclaims the freed managed memory.
        Resources.UnloadUnusedAssets();
        GC.Collect();
        GameFuncShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Counterpart of showExit. Update also calls it directly when Escape is pressed on the home
    /// page while the exit dialog is open.
    /// </summary>
    public void hideExit()
    {
        if (UIExit.instance != null)
        {
            UIExit.instance.hide();
        }
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.enableControl();
        }

        Resources.UnloadUnusedAssets();
        GC.Collect();
        GameFuncShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Unlike the other hide methods, this leaves UIHomePage control alone, so re-enabling whatever
    /// sat behind the pop window is left to the caller.
    /// </summary>
    public void hidePopWindow()
    {
        if (UIPopWindow.instance != null)
        {
            UIPopWindow.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        GC.Collect();
        GameFuncShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Counterpart of showSale. It restores home-page input and ends with GameShowUpdate rather
    /// than FuncShowLogic.
    /// </summary>
    public void hideSale()
    {
        if (UISale.instance != null)
        {
            UISale.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.enableControl();
        }

        Resources.UnloadUnusedAssets();
        GC.Collect();
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Counterpart of showSetting; it restores input to the home page behind the settings dialog.
    /// </summary>
    public void hideSetting()
    {
        if (UISetting.instance != null)
        {
            UISetting.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.enableControl();
        }

        Resources.UnloadUnusedAssets();
        GC.Collect();
        GameFuncShow.Instance.FuncShowLogic();
    }

    void OnDestroy()
    {
        // Clearing the static reference lets the null checks elsewhere see that the controller is
        // gone.
        instance = null;
    }

    /// <summary>
    /// Opens the achievement page as a full-screen view. It hides the select-moto, quick start,
    /// career, home, gold and money pages, frees memory, and then makes sure the UIPublic bar and
    /// the achievement panel exist and are shown. The flag is set first so that the next Escape in
    /// Update returns to the state held in GlobalData.gameState.
    /// </summary>
    public void showAchievement()
    {
        isShowAchievement = true;
        //hide curr ui
        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.hide();
        }

        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.hide();
        }

        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.hide();
        }

        if (UIGold.instance != null)
        {
            UIGold.instance.hide();
        }

        if (UIMoney.instance != null)
        {
            UIMoney.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        // This is the load-if-missing pattern. Instantiating the prefab runs its Awake, which is
        // expected to register UIPublic.instance, so the second check then shows the fresh copy.
        // If the new object does not set the instance, the show call is simply skipped.
        if (UIPublic.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.show();
        }
        //show UIAchievement
        if (UIAchievement.instance == null)
        {
            Instantiate(Resources.Load("UI/UIAchievement"));
        }
        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.show();
        }

        GameFuncShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Shows the name-entry dialog over the home page and disables the home page's input;
    /// UICreatePlayer.createPlayer re-enables that input once a name is saved. While this dialog
    /// exists, Update ignores Escape on the home page.
    /// </summary>
    public void showCreateName()
    {
        if (UICreatePlayer.instance == null)
        {
            Instantiate(Resources.Load("UI/UICreatePlayer"));
        }
        if (UICreatePlayer.instance != null)
        {
            UICreatePlayer.instance.show();
        }
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.disableControl();
        }
        GameFuncShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Dialog style: the home page stays visible but loses input until hideDailyBonus restores it.
    /// Input is disabled before the panel is created or shown.
    /// </summary>
    public void showDailyBonus()
    {
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.disableControl();
        }

        if (UIDailyBonus.instance == null)
        {
            Instantiate(Resources.Load("UI/UIDailyBonus"));
        }
        if (UIDailyBonus.instance != null)
        {
            UIDailyBonus.instance.show();
        }
        GameFuncShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Shows the exit confirmation on top of the home page. Pressing Escape again on the home page
    /// while it is open closes it through hideExit.
    /// </summary>
    public void showExit()
    {
        if (UIExit.instance == null)
        {
            Instantiate(Resources.Load("UI/UIExit"));
        }

        if (UIExit.instance != null)
        {
            UIExit.instance.show();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.disableControl();
        }
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Same full-screen flow as showAchievement, but the target is UIGold, so UIAchievement is
    /// hidden here and UIGold is not. isShowGold makes the next Escape re-apply the current game
    /// state.
    /// </summary>
    public void showGold()
    {
        isShowGold = true;
        //hide curr ui
        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.hide();
        }

        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.hide();
        }

        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.hide();
        }
        if (UIMoney.instance != null)
        {
            UIMoney.instance.hide();
        }
        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (UIPublic.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.show();
        }
        //show UIGold
        if (UIGold.instance == null)
        {
            Instantiate(Resources.Load("UI/UIGold"));
        }
        if (UIGold.instance != null)
        {
            UIGold.instance.show();
        }
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Returns to the home page by hiding the full-screen pages, including the shared UIPublic bar,
    /// which the home page is shown without. It sets none of the isShow flags.
    /// </summary>
    public void showHomePage()
    {
        //hide curr ui
        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.hide();
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.hide();
        }

        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.hide();
        }

        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.hide();
        }

        if (UIGold.instance != null)
        {
            UIGold.instance.hide();
        }
        if (UIMoney.instance != null)
        {
            UIMoney.instance.hide();
        }
        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        //show UIHomePage
        if (UIHomePage.instance == null)
        {
            Instantiate(Resources.Load("UI/UIHomePage"));
        }
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.show();
        }

        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Full-screen money page. It follows the same steps as showGold, with UIGold hidden first and
    /// isShowMoney set for Escape.
    /// </summary>
    public void showMoney()
    {
        isShowMoney = true;
        //hide curr ui
        if (UIGold.instance != null)
        {
            UIGold.instance.hide();
        }

        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.hide();
        }

        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.hide();
        }

        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.hide();
        }

        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (UIPublic.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.show();
        }
        //show UIMoney
        if (UIMoney.instance == null)
        {
            Instantiate(Resources.Load("UI/UIMoney"));
        }
        if (UIMoney.instance != null)
        {
            UIMoney.instance.show();
        }
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Shows the pop window on top of whatever is open, without hiding or disabling anything.
    /// isShowPopWindow and its sub-flags are not set here.
    /// </summary>
    public void showPopWindow()
    {
        if (UIPopWindow.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPopWindow"));
        }
        if (UIPopWindow.instance != null)
        {
            UIPopWindow.instance.show();
        }

        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Dialog over the home page; home-page input stays disabled until hideSale.
    /// </summary>
    public void showSale()
    {
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.disableControl();
        }

        if (UISale.instance == null)
        {
            Instantiate(Resources.Load("UI/UISale"));
        }
        if (UISale.instance != null)
        {
            UISale.instance.show();
        }

        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Shows the career-mode page (UICareerMode) with the UIPublic bar, after hiding the other
    /// full-screen pages. It sets no isShow flag, so Escape from this page falls to the game-state
    /// cases in Update.
    /// </summary>
    public void showSecondary()
    {
        //hide curr ui
        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.hide();
        }
        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.hide();
        }

        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.hide();
        }

        if (UIGold.instance != null)
        {
            UIGold.instance.hide();
        }
        if (UIMoney.instance != null)
        {
            UIMoney.instance.hide();
        }
        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (UIPublic.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.show();
        }
        if (UICareerMode.instance == null)
        {
            Instantiate(Resources.Load("UI/UICareerMode"));
        }
        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.show();
        }
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Shows the select-moto page, which is loaded from the UI/UISelecteMoto resource when no
    /// instance exists. In Update, Escape from the SelectMoto state steps back to CareerUI.
    /// </summary>
    public void showSelectMoto()
    {
        //hide curr ui
        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.hide();
        }
        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.hide();
        }
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.hide();
        }

        if (UIGold.instance != null)
        {
            UIGold.instance.hide();
        }
        if (UIMoney.instance != null)
        {
            UIMoney.instance.hide();
        }
        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (UIPublic.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.show();
        }
        //show UISelectMoto
        if (UISelectMoto.instance == null)
        {
            Instantiate(Resources.Load("UI/UISelecteMoto"));
        }
        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.show();
        }

        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Although named for track selection, this shows UIQuickStart, after hiding the select-moto,
    /// career and other full-screen pages. Escape from the QuickStart state goes back to HomePage.
    /// </summary>
    public void showSelectTrack()
    {
        //hide curr ui
        if (UISelectMoto.instance != null)
        {
            UISelectMoto.instance.hide();
        }
        if (UICareerMode.instance != null)
        {
            UICareerMode.instance.hide();
        }
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.hide();
        }

        if (UIGold.instance != null)
        {
            UIGold.instance.hide();
        }
        if (UIMoney.instance != null)
        {
            UIMoney.instance.hide();
        }
        if (UIAchievement.instance != null)
        {
            UIAchievement.instance.hide();
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();

        if (UIPublic.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPublic"));
        }
        if (UIPublic.instance != null)
        {
            UIPublic.instance.show();
        }
        //show UIQuickStart
        if (UIQuickStart.instance == null)
        {
            Instantiate(Resources.Load("UI/UIQuickStart"));
        }
        if (UIQuickStart.instance != null)
        {
            UIQuickStart.instance.show();
        }

        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Settings dialog over the home page; home-page input stays disabled until hideSetting.
    /// </summary>
    public void showSetting()
    {
        if (UIHomePage.instance != null)
        {
            UIHomePage.instance.disableControl();
        }

        if (UISetting.instance == null)
        {
            Instantiate(Resources.Load("UI/UISetting"));
        }
        if (UISetting.instance != null)
        {
            UISetting.instance.show();
        }
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Handles the Escape key and then calls FuncShowLogic on every frame. The checks form one
    /// priority chain, so only the first matching case runs per press. Example: with isShowGold set
    /// and GlobalData.gameState at SelectMoto, Escape clears isShowGold and re-applies SelectMoto
    /// instead of moving to CareerUI.
    /// </summary>
    void Update()
    {
        // Escape is ignored while a FakeLoading instance exists or the tutorial is running.
        // TurtorialManager.instance is read without a null check, so it must exist in the scene.
        if (Input.GetKeyDown(KeyCode.Escape) && FakeLoading.instance == null && TurtorialManager.instance.isInTurtorial == false)
        {
            // An open pop window takes priority over everything else. If none of its three
            // sub-flags is set, the press does nothing.
            if (instance.isShowPopWindow)
            {
                // Not-enough-gold pop: clear both flags, close the window, give input back to
                // UIPublic and the select-moto page, then re-apply the current game state with
                // false as setState's second argument.
                if (instance.isShowGoldNotEnoughPop)
                {
                    instance.isShowGoldNotEnoughPop = false;
                    instance.isShowPopWindow = false;
                    MainMenuGameControl.instance.hidePopWindow();
                    if (UIPublic.instance != null)
                    {
                        UIPublic.instance.enableControl();
                    }
                    if (UISelectMoto.instance != null)
                    {
                        UISelectMoto.instance.enableControl();
                    }
                    MainMenuGameControl.instance.setState(GlobalData.gameState, false);
                }
                else if (instance.isShowMoneyNotEnoughPop)
                {
                    // The not-enough-money pop is handled the same way as the gold case.
                    instance.isShowMoneyNotEnoughPop = false;
                    instance.isShowPopWindow = false;
                    MainMenuGameControl.instance.hidePopWindow();
                    if (UIPublic.instance != null)
                    {
                        UIPublic.instance.enableControl();
                    }
                    if (UISelectMoto.instance != null)
                    {
                        UISelectMoto.instance.enableControl();
                    }
                    MainMenuGameControl.instance.setState(GlobalData.gameState, false);
                }
                else if (instance.isShowVideoReward)
                {
                    // Video-reward pop: refresh the money and gold shown on UIPublic, then
                    // re-enable only the first of UIMoney, UIGold or UISelectMoto that exists.
                    // setState is not called, so the underlying page stays as it is.
                    instance.isShowVideoReward = false;
                    instance.isShowPopWindow = false;
                    MainMenuGameControl.instance.hidePopWindow();
                    if (UIPublic.instance != null)
                    {
                        UIPublic.instance.enableControl();
                        UIPublic.instance.refreshMoneyAndGold();
                    }
                    if (UIMoney.instance != null)
                    {
                        UIMoney.instance.enableControl();
                    }
                    else if (UIGold.instance != null)
                    {
                        UIGold.instance.enableControl();
                    }
                    else if (UISelectMoto.instance != null)
                    {
                        UISelectMoto.instance.enableControl();
                    }
                }
            }
            else if (instance.isShowGold)
            {
                // The gold, money and achievement pages return by re-applying
                // GlobalData.gameState, which the show methods in this class leave unchanged, and
                // then clearing their own flag.
                MainMenuGameControl.instance.setState(GlobalData.gameState, false);
                instance.isShowGold = false;
            }
            else if (instance.isShowMoney)
            {
                MainMenuGameControl.instance.setState(GlobalData.gameState, false);
                instance.isShowMoney = false;
            }
            else if (instance.isShowAchievement)
            {
                MainMenuGameControl.instance.setState(GlobalData.gameState, false);
                instance.isShowAchievement = false;
            }
            else if (GlobalData.gameState == GameState.QuickStart)
            {
                // From the QuickStart and CareerUI states, Escape goes to HomePage; from
                // SelectMoto it steps back one level to CareerUI.
                MainMenuGameControl.instance.setState(GameState.HomePage);
            }
            else if (GlobalData.gameState == GameState.CareerUI)
            {
                MainMenuGameControl.instance.setState(GameState.HomePage);
            }
            else if (GlobalData.gameState == GameState.SelectMoto)
            {
                MainMenuGameControl.instance.setState(GameState.CareerUI);
            }
            else if (GlobalData.gameState == GameState.HomePage)
            {
                // On the home page, Escape first closes the Platform full-screen small view if it
                // is showing.
                if (Platform.isFullScreenSmallShowing())
                {
                    Platform.hideFullScreenSmall();
                }
                else
                {
                    // While the name-entry dialog exists, Escape does nothing. Otherwise it closes
                    // the first open dialog in the order daily bonus, setting, sale, exit, and
                    // only when none is open does it quit through the SDK's OnQuitGame.
                    if (UICreatePlayer.instance == null)
                    {
                        if (UIDailyBonus.instance != null)
                        {
                            // Daily bonus, setting and sale are closed through
                            // MainMenuGameControl, while the exit dialog uses this class's own
                            // hideExit.
                            MainMenuGameControl.instance.hideDailyBonus();
                        }
                        else if (UISetting.instance != null)
                        {
                            MainMenuGameControl.instance.hideSetting();
                        }
                        else if (UISale.instance != null)
                        {
                            MainMenuGameControl.instance.hideSale();
                        }
                        else if (UIExit.instance != null)
                        {
                            hideExit();
                        }
                        else
                        {
                                CytarenSdk.Instance.OnQuitGame();
                        }
                    }
                }
            }
        }


        // Runs every frame, outside the Escape check.
        GameFuncShow.Instance.FuncShowLogic();
    }
}
