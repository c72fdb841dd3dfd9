using UnityEngine;

public class PanelMask : MonoBehaviour {

	public GameObject popad;
	public GameObject moreGame;
	public GameObject quitGame;
	public GameObject mask;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The mask shows whenever any of the three panels is active, rechecked every frame.
		if(popad.activeSelf||moreGame.activeSelf||quitGame.activeSelf)
		{
			mask.gameObject.SetActive(true);
		}else{
			mask.gameObject.SetActive(false);
		}
	}
}
