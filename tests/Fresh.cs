// Each test starts the app afresh on the example's MainMenu scene, with the log captured.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Fresh
{
    public static StringWriter Start()
    {
        Host.Reset();
        // Host.Reset leaves these static fields alone, so they are set back by hand. Tests share
        // them, which is why they run one at a time.
        CytarenSdk.IsAdInitDone = false;
        GlobalData.gameState = GameState.HomePage;
        GlobalData.currentRaceType = RaceType.QuickRace;
        Application.identifier = "com.mivinor.motoracing";
        Scenes.Register();
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        SceneManager.LoadScene("MainMenu");
        Host.Frame(0.1f);
        return log;
    }
}
