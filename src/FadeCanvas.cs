/*
 * Fades a CanvasGroup and chains panel transitions. Start stores the inspector time as the wait
 * and caches the CanvasGroup. Update raises alpha to 1, counts the wait down, then waits for
 * StartFadeIn from CanvasPanelHandler or LoadingBar. It then lowers alpha to 0 and runs the first
 * set transition flag. A transition activates the next panel, clears its flag, resets this panel
 * and deactivates it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeCanvas : MonoBehaviour {
	public float Speed;
	public bool BeforeLoadingToLoading,
	LoadingToMenu, MenuToLevelSelection,
	LevelSelectionToWeaponSelection, WeaponSelectionToLoading,LoadingToLevel;
	public float time;
	float defaulttime;
	CanvasGroup canvas;
	Color Temp;
	public bool StartFadeIn;
	bool FadeOutBool=true;
	public GameObject Loading,MainMenu,LevelSelection,WeaponSelection,LoadingLevel;
	// Use this for initialization
	void Start () {
		defaulttime = time;
		canvas = this.GetComponent<CanvasGroup>();
		FadeOutBool = true;
		this.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(FadeOutBool == true)
		{
			FadeOut();
			// With Speed 0.5, alpha rises by 1 per second, so the panel is fully visible after
			// about one second.
			if(canvas.alpha >= 1)
				FadeOutBool = false;
		}
		if(FadeOutBool == false)
		{
			// Example: time 2 and Speed 1 leave a two-second wait once alpha reaches 1.
			time -= Speed * Time.deltaTime;
			if(time <= 0)
			{
				// The object named "LoadingLevelSelection" never fades out. It only starts loading
				// "Level" when LoadingToLevel is set.
				if(this.gameObject.name != "LoadingLevelSelection")
				{
					if(StartFadeIn == true)
					{
						// Clicks are blocked while the panel fades away.
						canvas.interactable = false;
						FadeIn();
						if(canvas.alpha <= 0)
						{
							if(this.BeforeLoadingToLoading == true)
							{
								// PanelNumber 0 makes CanvasPanelHandler.Awake open the reloaded
								// MainMenu scene on its loading panel.
								PlayerPrefs.SetInt("PanelNumber",0);
								SceneManager.LoadSceneAsync("MainMenu");
								this.BeforeLoadingToLoading = false;
								OriginalState();
								this.gameObject.SetActive(false);
							}
							else if(this.LoadingToMenu == true)
							{
								MainMenu.gameObject.SetActive(true);
								LoadingToMenu = false;
								OriginalState();
								this.gameObject.SetActive(false);
							}
							else if(this.MenuToLevelSelection == true)
							{
								LevelSelection.gameObject.SetActive(true);
								MenuToLevelSelection = false;
								OriginalState();
								this.gameObject.SetActive(false);
							}
							else if(this.LevelSelectionToWeaponSelection == true)
							{
								WeaponSelection.gameObject.SetActive(true);
								LevelSelectionToWeaponSelection = false;
								OriginalState();
								this.gameObject.SetActive(false);
							}
							else if(this.WeaponSelectionToLoading == true)
							{
								LoadingLevel.gameObject.SetActive(true);
								WeaponSelectionToLoading = false;
								OriginalState();
								this.gameObject.SetActive(false);
							}
						}
					}
				}
				else if(this.LoadingToLevel == true)
				{
					SceneManager.LoadSceneAsync("Level");
					// Clearing the flag keeps the async load from starting again on later frames.
					LoadingToLevel = false;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Needed before re-enabling a panel. Start runs only once, so without this a shown panel would
	/// skip its fade up. Before Start has run, the wait is left for Start to store.
	/// </summary>
	public void OriginalState()
	{
		FadeOutBool = true;
		StartFadeIn = false;
		if(canvas != null )
		{
			time = defaulttime;
			canvas.alpha = 0;
			canvas.interactable = true;
		}
	}
	public void FadeIn()
	{
		canvas.alpha -= (Speed * Time.deltaTime);
	}
	public void FadeOut()
	{
		// Fading up runs twice as fast as fading away.
		canvas.alpha += (Speed * 2f * Time.deltaTime);
	}
}
