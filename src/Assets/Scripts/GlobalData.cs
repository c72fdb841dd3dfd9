/// <summary>
/// These are the menu and race states. GlobalData's static fields keep the current state and race
/// type across scene loads.
/// </summary>
public enum GameState
{
    HomePage,
    CareerUI,
    SelectMoto,
    QuickStart,
    Play,
    Pause,
    Complete
}

public enum RaceType
{
    QuickRace,
    CareerRace
}

/**
 * State shared by the scenes
 * */
public static class GlobalData
{
    public static GameState gameState;

    public static RaceType currentRaceType;
}
