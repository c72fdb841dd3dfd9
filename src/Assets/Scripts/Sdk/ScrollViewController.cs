/*
 * Cycles a three-page carousel every ten seconds. Content starts at x = 892 (page 0), eases to 0
 * after 1 s (page 1), and eases to -892 between 5 and 10 s (page 2). After 10 s it snaps back to
 * 892. The black dot and UISdkInterstitial._index follow the current page.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollViewController : MonoBehaviour {
	public Transform content;
	public float distance;
	Vector3 contentVec;
	float bounceFri;
	public float time;
	public Image dot1;
	public Image dot2;
	public Image dot3;
	void Start()
	{
		distance = 892f;
		UISdkInterstitial._index = 0;
		contentVec = new Vector3(this.distance, 0, 0);
		content.localPosition = contentVec;
		dot1.color = new Color (0, 0, 0, 255);
		dot2.color = new Color (255, 255, 255, 255);
		dot3.color = new Color (255, 255, 255, 255);

	}
	public void Update()
	{
		time += Time.deltaTime;
		if(time>1f && distance >= 0) 
		{
			// SmoothDamp with a 0.3 s smoothing time; bounceFri holds the velocity between frames
			// and is shared by both easing steps.
			distance = Mathf.SmoothDamp (distance, 0, ref bounceFri, 0.3f);
			dot1.color = new Color (255, 255, 255, 255);
			dot2.color = new Color (0, 0, 0, 255);
			dot3.color = new Color (255, 255, 255, 255);
			UISdkInterstitial._index = 1;
		}
		if(time>5f && time<10f) 
		{
			// While distance is still 0 or more after 5 s, both branches run in the same frame,
			// and this one sets the final dots and index.
			distance = Mathf.SmoothDamp (distance, -892, ref bounceFri, 0.3f);
			dot1.color = new Color (255, 255, 255, 255);
			dot2.color = new Color (255, 255, 255, 255);
			dot3.color = new Color (0, 0, 0, 255);
			UISdkInterstitial._index = 2;
		}
		if (time > 10f) 
		{
			distance = 892;
			dot3.color = new Color (255, 255, 255, 255);
			dot2.color = new Color (255, 255, 255, 255);
			dot1.color = new Color (0, 0, 0, 255);
			time = 0;
			UISdkInterstitial._index = 0;
		}
			

		contentVec = new Vector3(this.distance, 0, 0);
		content.localPosition = contentVec;
	}
}
