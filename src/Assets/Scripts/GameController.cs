/*
 * Runs the race's flow. Start sets startRace and enters Play. setState first stores each state in
 * GlobalData.gameState, then has UIControlInPlay show the matching screen. For QuickStart and
 * CareerUI it instead instantiates the UI/FakeLoading prefab, whose script returns to MainMenu.
 * HomePage and SelectMoto are only stored.
 */
using UnityEngine;

/**
 * Game flow in the race
 * */
public class GameController : MonoBehaviour
{
    public static GameController instance;

    [HideInInspector] public bool startRace = false;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        startRace = true;
        setState(GameState.Play);
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void setState(GameState state)
    {
        GlobalData.gameState = state;

        switch (state)
        {
            case GameState.Play:
                UIControlInPlay.instance.showUIPlay();
                break;
            case GameState.Pause:
                UIControlInPlay.instance.showPause();
                break;
            case GameState.Complete:
                UIControlInPlay.instance.showComplete();
                break;
            case GameState.QuickStart:
            case GameState.CareerUI:
                Instantiate(Resources.Load("UI/FakeLoading"));
                break;
        }
    }
}
