/*
 * Switches the main menu scene's panels. Awake publishes the instance and hides the core panels.
 * It then shows the one panel chosen by the saved "PanelNumber", which FadeCanvas and
 * Loading_Dot_Animation write as 0 before reloading MainMenu. Button handlers play the click sound
 * through SoundEffectsHelper.Instance and swap panels. Handlers that re-show a panel call
 * FadeCanvas.OriginalState on it so it fades up again.
 */
using UnityEngine;

public class CanvasPanelHandler : MonoBehaviour {
	//Main Menu Panel
	public GameObject LoadingPanel;
	public GameObject MainMenuPanel;
	public GameObject FreeAndLevel_WeaponSelection,WeaponSelection,LevelSelection,ModeLevel_Zoo,ModeLevel_Mountain,
	 ZooMode,MountainMode,NoAdsButton,DifficultyLevel,DifficultyLevelLoading,LocalizationPanel;
	
	public static CanvasPanelHandler Instance;
	public GameObject[] MainMenuButtons;
	// Use this for initialization
	void Awake()
	{
		AudioListener.volume = 1;
		// LevelButtonHandler reaches the panels through this field, so this Awake must run before
		// its buttons are used.
		Instance = this;
		LoadingPanel.gameObject.SetActive(false);
		MainMenuPanel.gameObject.SetActive(false);
		WeaponSelection.gameObject.SetActive(false);


		LevelSelection.gameObject.SetActive(false);
		print("Panel Number: "+PlayerPrefs.GetInt("PanelNumber"));
		// The saved value maps to panels: 0 loading, 1 main menu, 2 free/level weapon selection, 4
		// level selection, 5 zoo mode levels, 6 mountain mode levels. Any other value, 3 included,
		// activates none of them, leaving the other panels as the scene set them.
		if(PlayerPrefs.GetInt("PanelNumber") == 0)
		{
			print("LoadingPanel");
			LoadingPanel.gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("PanelNumber") == 1)
		{
			MainMenuPanel.gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("PanelNumber") == 2)
		{
			FreeAndLevel_WeaponSelection.gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("PanelNumber") == 4)
		{
			LevelSelection.gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("PanelNumber") == 5)
		{
			ModeLevel_Zoo.gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("PanelNumber") == 6)
		{
			ModeLevel_Mountain.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			NoAdsButton.gameObject.SetActive(false);
		}


		NoAdsButton.gameObject.SetActive(false);
		
		
		Debug.Log ("===========CanvasPanelHandler awake================");
	}
	

	public void CharacterSelection_SelectButton()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		WeaponSelection.gameObject.SetActive (false);
		DifficultyLevelLoading.gameObject.SetActive (true);
		// The loading panel is switched on before the call, and Application.LoadLevel then
		// replaces this scene with "Level".
		Application.LoadLevel ("Level");
	}
	public void LocalizationToMainMenu()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		LocalizationPanel.gameObject.SetActive(false);
		MainMenuPanel.gameObject.SetActive (true);
	}
	public void MainMenuToLocalization()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		
		LocalizationPanel.gameObject.SetActive (true);
		MainMenuPanel.gameObject.SetActive(false);
	}
	
	public void PlayButton() 
	{
		ButtonsOffAnimation();
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		
		// MainMenuFade is scheduled through Invoke rather than called directly, after the buttons'
		// off animations have started.
		Invoke("MainMenuFade",0f);
		
	}
	void MainMenuFade()
	{
		// StartFadeIn lets the menu's FadeCanvas lower its alpha once its wait runs out. Level
		// selection is shown at once and fades up through its own FadeCanvas.
		MainMenuPanel.GetComponent<FadeCanvas>().StartFadeIn = true;
		LevelSelection.gameObject.SetActive(true);
	}
	public void Mode()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		FreeAndLevel_WeaponSelection.gameObject.SetActive(false);
		WeaponSelection.gameObject.SetActive(true);
	}
	public void NoAds()
	{
	}

	public void CityLevel()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();

		// ModeSelected is stored as 1 for the city and 2 for the zoo.
		PlayerPrefs.SetInt ("ModeSelected", 1);

		WeaponSelection.gameObject.SetActive (false);
		LevelSelection.gameObject.SetActive (true);
	}
	public void ZooLevel()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		// If ZooEnv is not 1, the zoo button only plays the click sound.
		if(PlayerPrefs.GetInt("ZooEnv") == 1)
		{
			PlayerPrefs.SetInt ("ModeSelected", 2);

			WeaponSelection.gameObject.SetActive (false);
			ModeLevel_Zoo.gameObject.SetActive (true);
		}
	}
	
	public void MountainLevel()
	{
	}
	public void FreeMode()
	{
	}
	public void FreeModeLevel_Back()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();
		Application.LoadLevel ("Selection");
	}
	
	public void Mode_Back() 
	{
		print ("MODE BACK");
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();

		LevelSelection.gameObject.SetActive (true);
		WeaponSelection.gameObject.SetActive (false);
		// Resetting both panels restarts the fade-up on the one shown, and on the hidden one if it
		// is shown again later.
		LevelSelection.GetComponent<FadeCanvas> ().OriginalState ();
		WeaponSelection.GetComponent<FadeCanvas> ().OriginalState ();
	}

	public void LevelSelection_Back()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect ();

		MainMenuPanel.gameObject.SetActive(true);
		LevelSelection.gameObject.SetActive (false);
		MainMenuPanel.GetComponent<FadeCanvas> ().OriginalState ();
		LevelSelection.GetComponent<FadeCanvas> ().OriginalState ();
	}
	/// <summary>
	/// Buttons are matched by GameObject name, and any other name gets no animation. Each matched
	/// button needs an Animation component holding the named clip.
	/// </summary>
	public void ButtonsOffAnimation()
	{
		for(int a= 0;a<MainMenuButtons.Length;a++)
		{
			if(MainMenuButtons[a].gameObject.name == "Play")
			{
				MainMenuButtons[a].gameObject.GetComponent<Animation>().Play("PlayOf");
			}
			if(MainMenuButtons[a].gameObject.name == "More")
			{
				MainMenuButtons[a].gameObject.GetComponent<Animation>().Play("MoreOf");
			}
			if(MainMenuButtons[a].gameObject.name == "RateUs")
			{
				MainMenuButtons[a].gameObject.GetComponent<Animation>().Play("RateOf");
			}
			if(MainMenuButtons[a].gameObject.name == "Quit")
			{
				MainMenuButtons[a].gameObject.GetComponent<Animation>().Play("QuitOf");
			}
		}
	}
}
