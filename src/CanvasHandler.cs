/*
 * Shows game over, game complete, quit and settings panels based on four static flags that other
 * scripts can set. Awake clears the flags because static fields keep their values across scene
 * loads. Update checks them in the order game over, complete, quit, setting, and activates only
 * the first set flag's panel; nothing here clears a flag.
 */
using UnityEngine;

public class CanvasHandler : MonoBehaviour {

	public GameObject GameComplete;
	public GameObject GameOver;
	public GameObject Quit;
	public GameObject Setting;
	public GameObject[] CanvasesWhichYouWantToDisable;
	public static bool GameOver_bool;
	public static bool GameComplete_bool; 
	public static bool GameQuit_bool;
	public static bool Setting_bool;
	void Awake()
	{
		GameOver_bool = false;
		GameComplete_bool = false;
		GameQuit_bool = false;
		Setting_bool = false;
	}

	// Update is called once per frame
	void Update () {
		// G sets the quit flag and C sets the complete flag. If both are pressed in the same
		// frame, only G registers.
		if (Input.GetKeyDown (KeyCode.G)) {
			GameQuit_bool = true;
		}
		else if(Input.GetKeyDown(KeyCode.C))
		{
			GameComplete_bool = true;
		}
		if (GameOver_bool == true) 
		{
			
			GameOver.SetActive(true);
			// Game over and complete also hide every listed canvas, again on each frame while the
			// flag stays set.
			for(int a= 0;a<CanvasesWhichYouWantToDisable.Length;a++)
			{
				CanvasesWhichYouWantToDisable[a].SetActive(false);
			}
		} 
		else if (GameComplete_bool == true) 
		{
			GameComplete.SetActive(true);

			for(int a= 0;a<CanvasesWhichYouWantToDisable.Length;a++)
			{
				CanvasesWhichYouWantToDisable[a].SetActive(false);
			}
		}
		else if (GameQuit_bool == true) 
		{
			Quit.SetActive(true);
		}
		else if(Setting_bool == true)
		{
			Setting.SetActive(true);
		}
	}
}
