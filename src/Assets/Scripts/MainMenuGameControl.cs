/*
 * Drives MainMenu's screens. Start replays GlobalData.gameState, so a race left through CareerUI
 * or QuickStart reopens that menu screen, while a first run starts at the default value, HomePage.
 * setState maps each menu state to one UIControlInMainMenu show call, and Play, Pause and Complete
 * show nothing. With record false the screen changes but the stored state stays. The hide methods
 * only forward to UIControlInMainMenu.
 */
using UnityEngine;

/**
 * Game flow in MainMenu
 * */
public class MainMenuGameControl : MonoBehaviour
{
    public static MainMenuGameControl instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        setState(GlobalData.gameState);
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void setState(GameState state, bool record = true)
    {
        if (record)
        {
            GlobalData.gameState = state;
        }

        switch (state)
        {
            case GameState.HomePage:
                UIControlInMainMenu.instance.showHomePage();
                break;
            case GameState.CareerUI:
                UIControlInMainMenu.instance.showSecondary();
                break;
            case GameState.SelectMoto:
                UIControlInMainMenu.instance.showSelectMoto();
                break;
            case GameState.QuickStart:
                UIControlInMainMenu.instance.showSelectTrack();
                break;
        }
    }

    public void hidePopWindow()
    {
        UIControlInMainMenu.instance.hidePopWindow();
    }

    public void hideDailyBonus()
    {
        UIControlInMainMenu.instance.hideDailyBonus();
    }

    public void hideSetting()
    {
        UIControlInMainMenu.instance.hideSetting();
    }

    public void hideSale()
    {
        UIControlInMainMenu.instance.hideSale();
    }
}
