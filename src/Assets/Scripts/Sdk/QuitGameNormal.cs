/*
 * A single persistent instance shows and hides the quit dialog, forwards rate and more-games
 * buttons to CytarenSdk, and exits the app.
 */
using UnityEngine;
using UnityEngine.UI;
public class QuitGameNormal : MonoBehaviour 
{
	public GameObject quitgameObj;

	void Awake()
	{
		if (_instance != null) 
		{
			Destroy (this.gameObject);
			return;
		} 
		else 
		{
			_instance = this;
		}

		DontDestroyOnLoad (this);
	}

    public void ShowUI(){
		quitgameObj.SetActive (true);
    }

    public void UnShowUI(){
		quitgameObj.SetActive (false);
	}
	
	private static QuitGameNormal _instance;
	public static QuitGameNormal Instance
	{
		// No scene lookup is done here, so this is null until Awake or Start has registered an
		// instance.
		get{return _instance;}
	}

	void Start () 
	{
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void RateApp()
	{
		CytarenSdk.Instance.RateApp();
	}
	
	public void MoreGame()
	{
		CytarenSdk.Instance.OpenMoreGame();
	}

	public void QuitGame()
	{
		Application.Quit();
	}
}
