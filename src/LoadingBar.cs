/*
 * Fills the image from 0 at speed per second, so speed 0.5 fills it in two seconds. Once full, it
 * zeroes the wait on the grandparent's FadeCanvas and sets StartFadeIn, so that panel fades away
 * and runs its transition. This repeats every frame while full.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingBar : MonoBehaviour {
	public Image loadingbar;
	public float speed;
	bool OnlyOnce = true;
	// Use this for initialization
	void Awake () {
		loadingbar.fillAmount = 0;
		Debug.Log ("================LoadingBar=====================");
		PlayerPrefs.SetInt ("RemoveADDS", 1);
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		loadingbar.fillAmount += speed * Time.deltaTime;
		if(loadingbar.fillAmount >= 0.8 && OnlyOnce == true)
		{
			OnlyOnce = false;
		}
		if(loadingbar.fillAmount >= 1)
		{
			this.transform.parent.parent.GetComponent<FadeCanvas>().time = 0;
			this.transform.parent.parent.GetComponent<FadeCanvas>().StartFadeIn = true;
		}
	}
}
