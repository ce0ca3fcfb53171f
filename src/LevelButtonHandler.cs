/*
 * Handles level button clicks. CityLevel_1 reads StagesSelectionWithAnimation.Counter as the stage
 * index and checks the saved completion of that numbered level. When the stage is open, it
 * switches from level selection to weapon selection through CanvasPanelHandler.Instance. It then
 * stores LevelSelected as Counter plus 1 and LevelName "Level". Stage 0 is always open.
 */
using UnityEngine;

public class LevelButtonHandler : MonoBehaviour {
	public GameObject[] Buttons;
	public GameObject[] LoadingPanels;
	public GameObject Level_Panel;
	/// <summary>
	/// Set in Awake, so it refers to the last instance that woke.
	/// </summary>
	public static LevelButtonHandler Instance;
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	public void CityLevel_1()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		print (" Stages Selection With Animation Counter: " + StagesSelectionWithAnimation.Counter);
		// A locked stage, or a Counter outside 0 to 15, only plays the click sound and prints.
		if(StagesSelectionWithAnimation.Counter == 1)
		{
			// Example: Counter 1 needs Level1Completed equal to 1 and then stores LevelSelected 2.
			// Counter 15 needs Level15Completed and stores 16.
			if(PlayerPrefs.GetInt("Level1Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",2);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 2)
		{
			if(PlayerPrefs.GetInt("Level2Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",3);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 3)
		{
			if(PlayerPrefs.GetInt("Level3Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",4);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 4)
		{
			if(PlayerPrefs.GetInt("Level4Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",5);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 5)
		{
			if(PlayerPrefs.GetInt("Level5Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",6);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 6)
		{
			if(PlayerPrefs.GetInt("Level6Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",7);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 7)
		{
			if(PlayerPrefs.GetInt("Level7Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",8);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 8)
		{
			if(PlayerPrefs.GetInt("Level8Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",9);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 9)
		{
			if(PlayerPrefs.GetInt("Level9Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",10);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 10)
		{
			if(PlayerPrefs.GetInt("Level10Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",11);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 11)
		{
			if(PlayerPrefs.GetInt("Level11Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",12);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 12)
		{
			if(PlayerPrefs.GetInt("Level12Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",13);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 13)
		{
			if(PlayerPrefs.GetInt("Level13Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",14);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 14)
		{
			if(PlayerPrefs.GetInt("Level14Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",15);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 15)
		{
			if(PlayerPrefs.GetInt("Level15Completed") == 1)
			{
				ShowInterstitial_Ad ();
				PlayerPrefs.SetInt("LevelSelected",16);
				PlayerPrefs.SetString("LevelName","Level");
			}
		}
		else if(StagesSelectionWithAnimation.Counter == 0)
		{
			// The first stage needs no completion key and stores LevelSelected 1.
			ShowInterstitial_Ad ();
			PlayerPrefs.SetInt("LevelSelected",1);
			PlayerPrefs.SetString("LevelName","Level");
		}
	}
	/// <summary>
	/// Entries left null in the array are skipped.
	/// </summary>
	public void DisableLoadingObj()
	{
		for(int a = 0;a<LoadingPanels.Length;a++)
		{
			if(LoadingPanels[a] != null)
			{
				LoadingPanels[a].gameObject.SetActive(false);
			}
		}
	}
	private void ShowInterstitial_Ad()
	{
		// Weapon selection is shown and level selection hidden. Both are reset through
		// FadeCanvas.OriginalState so the shown panel fades up from alpha 0.
		CanvasPanelHandler.Instance.WeaponSelection.gameObject.SetActive(true);
		CanvasPanelHandler.Instance.LevelSelection.gameObject.SetActive(false);
		CanvasPanelHandler.Instance.WeaponSelection.GetComponent<FadeCanvas>().OriginalState();
		CanvasPanelHandler.Instance.LevelSelection.GetComponent<FadeCanvas>().OriginalState();
	}
	private void ShowAd ()
	{
	}
	
}
