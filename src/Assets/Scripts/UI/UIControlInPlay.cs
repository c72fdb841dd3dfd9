/*
 * Drives the in-race UI. showComplete, showPause and showUIPlay switch between the play HUD, the
 * pause panel and the completion panel; pause and complete are loaded from Resources on first use,
 * and each switch frees unused assets afterward. Update maps Escape onto GameController states:
 * Play and Pause toggle, and on Complete it closes the full-screen small view or the rating dialog
 * before saving and leaving to the menu for the race type.
 */
using UnityEngine;

/**
 * Classified UI Control
 * */
public class UIControlInPlay : MonoBehaviour
{
    public static UIControlInPlay instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void reset()
    {
        UIPlay.instance.reset();
    }

    /// <summary>
    /// Shows the result panel, stops HUD input and closes any pause panel. The HUD itself stays
    /// visible, unlike in showPause.
    /// </summary>
    public void showComplete()
    {
        if (UIComplete.instance == null)
        {
            Instantiate(Resources.Load("UI/UIComplete"));
        }
        if (UIComplete.instance != null)
        {
            UIComplete.instance.show();
        }

        if (UIPlay.instance != null)
        {
            UIPlay.instance.disableControl();
        }
        if (UIPause.instance != null)
        {
            UIPause.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Pause also hides the HUD and disables its input, and closes any completion panel.
    /// </summary>
    public void showPause()
    {
        if (UIPause.instance == null)
        {
            Instantiate(Resources.Load("UI/UIPause"));
        }
        if (UIPause.instance != null)
        {
            UIPause.instance.show();
        }

        if (UIPlay.instance != null)
        {
            UIPlay.instance.disableControl();
            UIPlay.instance.hide();
        }
        if (UIComplete.instance != null)
        {
            UIComplete.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        GameFuncShow.Instance.GameShowUpdate();
    }

    /// <summary>
    /// Restores the HUD only if it already exists; only the pause and complete panels are ever
    /// instantiated here.
    /// </summary>
    public void showUIPlay()
    {
        if (UIPlay.instance != null)
        {
            UIPlay.instance.show();
            UIPlay.instance.enableControl();
        }

        if (UIPause.instance != null)
        {
            UIPause.instance.hide();
        }
        if (UIComplete.instance != null)
        {
            UIComplete.instance.hide();
        }

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        GameFuncShow.Instance.GameShowUpdate();
    }

    void Update()
    {
        // Escape acts only after GameController.startRace is true and while no loading or tutorial
        // is active.
        if (Input.GetKeyDown(KeyCode.Escape) && FakeLoading.instance == null && TurtorialManager.instance.isInTurtorial == false && GameController.instance.startRace)
        {
            if (GlobalData.gameState == GameState.Play)
            {
                GameController.instance.setState(GameState.Pause);
            }
            else if (GlobalData.gameState == GameState.Pause)
            {
                GameController.instance.setState(GameState.Play);
            }
            else if (GlobalData.gameState == GameState.Complete)
            {
                if (Platform.isFullScreenSmallShowing())
                {
                    Platform.hideFullScreenSmall();
                }
                else
                {
                    // On Complete, an open rate dialog is closed first and the completion panel
                    // regains input. Only when no rate dialog exists does Escape save everything
                    // and leave.
                    if (UIRate.instance != null)
                    {
                        if (UIComplete.instance != null)
                        {
                            UIComplete.instance.enableControl();
                        }
                        UIRate.instance.hide();
                    }
                    else
                    {
                        GameData.saveAllData();
                        // Example: a QuickRace returns to QuickStart, and any other race type goes
                        // to CareerUI.
                        if (GlobalData.currentRaceType == RaceType.QuickRace)
                        {
                            GameController.instance.setState(GameState.QuickStart);
                        }
                        else
                        {
                            GameController.instance.setState(GameState.CareerUI);
                        }
                    }
                }
            }
        }
        // Called every frame regardless of input.
        GameFuncShow.Instance.FuncShowLogic();
    }
}
