/*
 * Escape (the Android back button in Unity) closes the app through QuitGameNormal, and the buttons
 * forward to CytarenSdk.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateMoreGame : MonoBehaviour {

    void Start()
    {
        
    }

	// Update is called once per frame
	void Update () 
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            OnQuit();
        }
	}

    public void RateUs()
    {
        CytarenSdk.Instance.RateApp();
    }

    public void OpenMoreGame()
    {
        CytarenSdk.Instance.OpenMoreGame();
    }

    public void OnQuit()
    {
        QuitGameNormal.Instance.QuitGame();
    }
}
