/*
 * A Unity weapon-selection carousel: on startup it shifts the layout of LockText's sibling UI
 * elements, then shows the highest weapon unlocked according to PlayerPrefs level-completion
 * flags. The Next and Previous buttons cycle a shared index through eight weapons with wraparound.
 * Each step shows exactly one Weapon object and, when the matching level flag is not set, a lock
 * message. SelectButton stores a 1-based WeaponSelectedIndex in PlayerPrefs, but only for unlocked
 * weapons, then hides every preview and starts a fade on the weapon-selection canvas.
 * CounterForWeapon and CarSelectedIndex are public statics, so their values are shared by every
 * instance and readable from other classes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Button_Which_Show_Weapon_OneByOne : MonoBehaviour 
{

	/// <summary>
	/// Every method indexes this array directly from 0 to 7, so it must hold at least eight
	/// entries. Entry i is the preview shown when CounterForWeapon equals i.
	/// </summary>
	public GameObject[] Weapon;
	public GameObject[] WeaponInHand;
	public GameObject[] WeaponIk;
	/// <summary>
	/// Current carousel position. Next and Previous keep it within 0..7 by wrapping, and Awake
	/// resets it before choosing a starting weapon.
	/// </summary>
	public static int CounterForWeapon;
	public GameObject Loading;

	public GameObject PlayerWeaponHolder;


	/// <summary>
	/// Each time this class changes CounterForWeapon, it sets this field to the same value.
	/// </summary>
	public static int CarSelectedIndex;

	/// <summary>
	/// Must carry a Text component, because the lock message is written through
	/// GetComponent&lt;Text&gt;. Its parent's children are the elements repositioned in Awake.
	/// </summary>
	public GameObject LockText;


	void Awake()
	{

		// Every child of LockText's parent, including LockText itself, moves up 22 local units,
		// except a child named "BackButton", which moves down 10. The shift is applied once per
		// Awake.
		foreach(Transform child in LockText.transform.parent)
		{
			Vector3 childPosition=child.localPosition;
			if(child.name != "BackButton")
			{
				childPosition.y+=22;
			}
			else
			{
				childPosition.y-=10;
			}
			child.localPosition=childPosition;
		}

		LockText.gameObject.SetActive (false);
		// Reset first so the cascade below always starts from 0. Every branch that matches
		// overwrites the value and returns.
		CounterForWeapon = 0;


		// The flags are checked from the highest level down, so the first match wins. For example,
		// with Level2Completed and Level8Completed both set to 1, the Level8 branch sets the
		// counter to 4, shows Weapon[4] and returns before the lower checks run.
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install the code falls
		// through to weapon 0. LockText stays hidden, because the starting weapon is always an
		// unlocked one.
		if(PlayerPrefs.GetInt("Level14Completed")==1)
		{
			CounterForWeapon=7;
			CarSelectedIndex=7;
			Weapon8Active();
			return;
		}
		if(PlayerPrefs.GetInt("Level12Completed")==1)
		{
			CounterForWeapon=6;
			CarSelectedIndex=6;
			Weapon7Active();
			return;
		}
		if(PlayerPrefs.GetInt("Level10Completed")==1)
		{
			CounterForWeapon=5;
			CarSelectedIndex=5;
			Weapon6Active();
			return;
		}
		if(PlayerPrefs.GetInt("Level8Completed")==1)
		{
			CounterForWeapon=4;
			CarSelectedIndex=4;
			Weapon5Active();
			return;
		}
		if(PlayerPrefs.GetInt("Level6Completed")==1)
		{
			CounterForWeapon=3;
			CarSelectedIndex=3;
			Weapon4Active();
			return;
		}
		if(PlayerPrefs.GetInt("Level4Completed")==1)
		{
			CounterForWeapon=2;
			CarSelectedIndex=2;
			Weapon3Active();
			return;
		}
		if(PlayerPrefs.GetInt("Level2Completed")==1)
		{
			CounterForWeapon=1;
			CarSelectedIndex=1;
			Weapon2Active();
			return;
		}
			// Reaching this point means no flag matched and the counter still holds the 0 set
			// above, so this condition always holds here.
			if (CounterForWeapon == 0) 
			{
			CarSelectedIndex=0;
				Weapon1Active ();
			}

	}



	/// <summary>
	/// Counter value i is stored as WeaponSelectedIndex i+1. Counter 0 is always accepted. For i
	/// from 1 to 7, the Level(2i)Completed flag must equal 1; otherwise the press does nothing,
	/// with no sound and no feedback. For example, counter 3 requires Level6Completed and stores 4.
	/// </summary>
	public void SelectButton()
	{
		// Weapon 0 needs no unlock check.
		if (CounterForWeapon == 0) 
		{
			PlayerPrefs.SetInt("WeaponSelectedIndex",1);
			LoadLevelFunc();
		} 
		else
			if (CounterForWeapon == 1) 
		{
			if (PlayerPrefs.GetInt ("Level2Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",2);
				LoadLevelFunc();
			}
		} 
		else
			if (CounterForWeapon == 2) 
		{
			if (PlayerPrefs.GetInt ("Level4Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",3);
				LoadLevelFunc();
			}
		} 
		else
			if (CounterForWeapon == 3) 
		{
			if (PlayerPrefs.GetInt ("Level6Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",4);
				LoadLevelFunc();
			}
		} 
		else
			if (CounterForWeapon == 4) 
		{
			if (PlayerPrefs.GetInt ("Level8Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",5);
				LoadLevelFunc();
			}
		} 
		else
			if (CounterForWeapon == 5) 
		{
			if (PlayerPrefs.GetInt ("Level10Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",6);
				LoadLevelFunc();
			}
		} 
		else
			if (CounterForWeapon == 6) 
		{
			if (PlayerPrefs.GetInt ("Level12Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",7);
				LoadLevelFunc();
			}
		} 
		else
			if (CounterForWeapon == 7) 
		{
			if (PlayerPrefs.GetInt ("Level14Completed") == 1) {
				PlayerPrefs.SetInt("WeaponSelectedIndex",8);
				LoadLevelFunc();
			}
		} 

	}



	/// <summary>
	/// Plays the click sound, clears both WeaponInfo flags, and advances the counter, wrapping from
	/// 7 to 0. The branch for the new value then hides LockText, syncs CarSelectedIndex, shows the
	/// matching preview, and shows the lock message if the required flag is not 1. The message
	/// names level 2i+1 for weapon i, one past the level that must be completed. For example,
	/// counter 2 needs Level4Completed and shows "UNLOCK AT LEVEL 5".
	/// </summary>
	public void NextButton()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect();
		WeaponInfo.Up = false;
		WeaponInfo.Down = false;
		// Wraparound: from 7 the counter goes back to 0, so the carousel loops endlessly.
		if (CounterForWeapon < 7) 
		{
			CounterForWeapon += 1;
		} 

		else 
		{
			CounterForWeapon = 0;
		}

		// LockText is hidden before the preview switches, so the message from a previously shown
		// locked weapon never lingers on an unlocked one.
		if (CounterForWeapon == 0) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=0;
			Weapon1Active ();
			LockText.gameObject.SetActive(false);
		} 
		else
			if (CounterForWeapon == 1) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=1;
			Weapon2Active ();
			// Any value other than 1, including the default 0 for a missing key, counts as locked.
			if (PlayerPrefs.GetInt ("Level2Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 3";
			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 2) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=2;
			Weapon3Active ();
			if (PlayerPrefs.GetInt ("Level4Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);

				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 5";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 3) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=3;
			Weapon4Active ();
			if (PlayerPrefs.GetInt ("Level6Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);

				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 7";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 4) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=4;
			Weapon5Active ();
			if (PlayerPrefs.GetInt ("Level8Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 9";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 5) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=5;
			Weapon6Active ();
			if (PlayerPrefs.GetInt ("Level10Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 11";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 6) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=6;
			Weapon7Active ();
			if (PlayerPrefs.GetInt ("Level12Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 13";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 7) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=7;
			Weapon8Active ();
			if (PlayerPrefs.GetInt ("Level14Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 15";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
	}



	/// <summary>
	/// Mirrors NextButton in the opposite direction, with 0 wrapping to 7. The display branches
	/// after the step are the same as in NextButton, so a change to the lock rules or messages must
	/// be made in both methods.
	/// </summary>
	public void PreviousButton()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect();
		WeaponInfo.Up = false;
		WeaponInfo.Down = false;
		// Stepping back from 0 lands on the last weapon, index 7.
		if (CounterForWeapon >0)
		{
			CounterForWeapon -= 1;
		}
		else
		{
			CounterForWeapon=7;
		}

		// Same per-index display logic as in NextButton: hide LockText, set CarSelectedIndex, show
		// one weapon, then show the lock text only when the flag is not 1.
		if (CounterForWeapon == 0) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=0;
			Weapon1Active ();
			LockText.gameObject.SetActive(false);
		} 
		else
			if (CounterForWeapon == 1) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=1;
			Weapon2Active ();
			if (PlayerPrefs.GetInt ("Level2Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 3";
			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 2) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=2;
			Weapon3Active ();
			if (PlayerPrefs.GetInt ("Level4Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);

				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 5";


			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 3) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=3;
			Weapon4Active ();
			if (PlayerPrefs.GetInt ("Level6Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);

				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 7";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 4) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=4;
			Weapon5Active ();
			if (PlayerPrefs.GetInt ("Level8Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 9";


			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 5) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=5;
			Weapon6Active ();
			if (PlayerPrefs.GetInt ("Level10Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 11";


			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 6) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=6;
			Weapon7Active ();
			if (PlayerPrefs.GetInt ("Level12Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 13";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
		else
			if (CounterForWeapon == 7) 
		{
			LockText.gameObject.SetActive(false);
			CarSelectedIndex=7;
			Weapon8Active ();
			if (PlayerPrefs.GetInt ("Level14Completed") != 1) 
			{
				LockText.gameObject.SetActive (true);
				LockText.gameObject.GetComponent<Text>().text =  "UNLOCK AT LEVEL 15";

			} else {
				LockText.gameObject.SetActive (false);
			}
		}
	}



	/// <summary>
	/// Called only from SelectButton, after WeaponSelectedIndex has been written, so the stored
	/// choice is in PlayerPrefs before the fade begins. It plays the click sound, hides all eight
	/// previews, and raises StartFadeIn on the FadeCanvas of the weapon-selection panel reached
	/// through the CanvasPanelHandler singleton.
	/// </summary>
	void LoadLevelFunc()
	{
		SoundEffectsHelper.Instance.ButtonClickSoundEffect();

		// All previews go inactive here, including the one just chosen.
		Weapon [0].gameObject.transform.gameObject.SetActive(false);
		Weapon [1].gameObject.transform.gameObject.SetActive(false);
		Weapon [2].gameObject.transform.gameObject.SetActive(false);
		Weapon [3].gameObject.transform.gameObject.SetActive(false);
		Weapon [4].gameObject.transform.gameObject.SetActive(false);
		Weapon [5].gameObject.transform.gameObject.SetActive(false);
		Weapon [6].gameObject.transform.gameObject.SetActive(false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);

		CanvasPanelHandler.Instance.WeaponSelection.GetComponent<FadeCanvas>().StartFadeIn=true;
	}



	/// <summary>
	/// Each WeaponNActive method turns on Weapon[N-1] and turns off the other seven entries, so
	/// exactly one preview is visible afterwards. The order of the calls inside differs between
	/// methods but does not affect the result.
	/// </summary>
	void Weapon1Active()
	{
		Weapon [0].gameObject.transform.gameObject.SetActive (true);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);
	}

	





	/// <summary>
	/// Exclusive display of Weapon[1], used for counter 1.
	/// </summary>
	void Weapon2Active()
	{
		Weapon [1].gameObject.transform.gameObject.SetActive (true);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);
	}




	/// <summary>
	/// Exclusive display of Weapon[2], used for counter 2.
	/// </summary>
	void Weapon3Active()
	{
		Weapon [2].gameObject.transform.gameObject.SetActive (true);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Exclusive display of Weapon[3], used for counter 3.
	/// </summary>
	void Weapon4Active()
	{
		Weapon [3].gameObject.transform.gameObject.SetActive (true);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);
	}



	/// <summary>
	/// Exclusive display of Weapon[4], used for counter 4 and when Level8Completed is the highest
	/// flag at startup.
	/// </summary>
	void Weapon5Active()
	{
		Weapon [4].gameObject.transform.gameObject.SetActive (true);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Exclusive display of Weapon[5], used for counter 5.
	/// </summary>
	void Weapon6Active()
	{
		Weapon [5].gameObject.transform.gameObject.SetActive (true);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
		Weapon[7].gameObject.transform.gameObject.SetActive(false);
	}

	/// <summary>
	/// Exclusive display of Weapon[6], used for counter 6.
	/// </summary>
	void Weapon7Active()
	{
		Weapon [6].gameObject.transform.gameObject.SetActive (true);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [7].gameObject.transform.gameObject.SetActive (false);
	}

	/// <summary>
	/// Exclusive display of Weapon[7], the last slot: counter 7, the wrap target of PreviousButton,
	/// and the startup choice when Level14Completed is 1.
	/// </summary>
	void Weapon8Active()
	{
		Weapon [7].gameObject.transform.gameObject.SetActive (true);
		Weapon [4].gameObject.transform.gameObject.SetActive (false);
		Weapon [2].gameObject.transform.gameObject.SetActive (false);
		Weapon [1].gameObject.transform.gameObject.SetActive (false);
		Weapon [0].gameObject.transform.gameObject.SetActive (false);
		Weapon [3].gameObject.transform.gameObject.SetActive (false);
		Weapon [5].gameObject.transform.gameObject.SetActive (false);
		Weapon [6].gameObject.transform.gameObject.SetActive (false);
	}


}
