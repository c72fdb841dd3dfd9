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
    }

    public void OpenMoreGame()
    {
    }

    public void OnQuit()
    {
    }
}
