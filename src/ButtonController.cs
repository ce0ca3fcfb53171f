/*
 * Turns on-screen button taps into game actions. The weapon switch and pickup taps only raise
 * static flags for other scripts to read; Awake clears them and publishes this object through the
 * static Instance. The bomb button sets off each active bomb in Bombs, kills characters in range
 * and updates EnemyCount. The settings button slides a panel in or out and swaps its icon after a
 * delay. The time button spends a charge, counted in its own label, to halve Time.timeScale until
 * it is tapped again or the charges run out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class ButtonController : MonoBehaviour {

	/// <summary>
	/// Set by NextButton and cleared only in Awake within this class, so the flag stays true until
	/// whatever reads it resets it.
	/// </summary>
	public static bool NextWeapon;
	public static bool PrevWeapon;
	public static bool Fire;
	public static bool PickUpWeapon;
	public Sprite DefaultTexture;
	public Sprite ClickTexture;
	public GameObject SettingSliderButton;
	public GameObject SettingPanel;
	public GameObject JumpButtonObj;
	public GameObject GetUpButtonObj;
	public GameObject TwoGunButtonObj;
	public GameObject CameraObj;
	public GameObject WatchAddButtonObj;
	public GameObject BombBlastButtonObj;

	public GameObject TimeButtonObj;
	public GameObject RunButtonObj;
	public GameObject CameraZoomCollider;
	public GameObject ZoomButtonObj;
	public GameObject AutoTargetHandling;
	public static ButtonController Instance;
	/// <summary>
	/// True while slow motion is on; TimeButton uses it to choose between starting and ending the
	/// effect.
	/// </summary>
	bool TimeSlow;
	bool BlendWalk;
	bool BlendRun;
	/// <summary>
	/// Set only when TimeButton starts the slow-down, and cleared in both of its paths that end it.
	/// </summary>
	public bool TImeSlowButtonPressed;

	public GameObject Dog;
	public GameObject[] Bombs;
	bool Zoom;
	public Sprite Forword;
	public Sprite Back;
	public Sprite Left;
	public Sprite Right;
	public Sprite RunTexture;
	public Sprite WalkTexture;
	public Sprite ZoomIn;
	public Sprite ZoomOut;
	public Sprite Crouch;
	public Sprite Stand;
	public GameObject CrouchButtonObj;

	public GameObject HealthbarObj;
	public GameObject AmmoObj;
	public GameObject PickUpText;
	public GameObject PlantingBombBar;
	public GameObject BombBeemObj;
	public Text GernadeText;
	public Text RemainingBullets;
	public Text CurrentBullets;

    public Text BombRemainingTime;

    public void ActiveAutoTarget()
    {
    }

    public void DeactiveAutoTarget()
    {
    }
  
    void Awake()
	{
		Instance = this;
		NextWeapon = false;
		PrevWeapon = false;
        PickUpWeapon = false;
        // The ad button starts hidden, and nothing in this class shows it again.
        WatchAddButtonObj.gameObject.SetActive(false);
    }

    public void WatchAddButton()
    {
        // A stored RemoveADDS value of 1 skips ads, and GetInt returns 0 for a missing key, so ads
        // play by default. The rewarded placement is tried first, then the default placement. The
        // ammo pickup and the hiding of the button follow either way, whether or not an ad was
        // ready.
        if (PlayerPrefs.GetInt("RemoveADDS") != 1)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                Advertisement.Show("rewardedVideo");

            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();

            }

            AmmoPickup.Instance.PickUpItem();
            WatchAddButtonObj.gameObject.SetActive(false);
        }
        else
        {
            AmmoPickup.Instance.PickUpItem();
            WatchAddButtonObj.gameObject.SetActive(false);
        }
    }

	public void ZoomButton()
	{
    }

	public void NextButton()
	{
        NextWeapon = true;
	}

	public void PreviousButton()
	{
        PrevWeapon = true;
    }

	public void PickUpWeaponButton()
    {
        PickUpWeapon = true;
    }

	/// <summary>
	/// Each active bomb works in two passes. A 20-unit sphere kills and counts living layer-15
	/// characters. A 5-unit sphere then deals 100 damage to the player and sets health to -1 on any
	/// other character, whatever its layer and without counting. Example: an enemy 3 units away is
	/// counted in the outer pass, and the inner pass only sets its health again. The bomb button is
	/// hidden after each bomb is visited, active or not.
	/// </summary>
	public void BlastBomb()
	{
       for (int i=0; i< Bombs.Length; i++)
        {
            if (Bombs[i].gameObject.activeInHierarchy)
            {
                Collider[] hitColliders = Physics.OverlapSphere(Bombs[i].transform.position, 20);
                for (int j = 0; j < hitColliders.Length; j++)
                {
                    if (hitColliders[j].GetComponent<CharacterStats>())
                    {
                        // Only living layer-15 characters count toward the enemy counter and
                        // minimap removal, so one already killed, by another bomb or before, is
                        // not counted again.
                        if (hitColliders[j].transform.gameObject.layer == 15 && hitColliders[j].GetComponent<CharacterStats>().health > 0)
                        {
                            RemoveFromDogSigth(hitColliders[j].transform.gameObject);
                            if (hitColliders[j].GetComponent<AlliesBehavior>())
                            {
                                hitColliders[j].GetComponent<AlliesBehavior>().AlertEveryoneInsideRangeTowardsPlayer(20, (FPSPlayer.Instance.GetComponent<CharacterStats>()));
                            }
                            // Health below zero marks the character dead and its minimap item is
                            // removed with it, so layer-15 characters need a bl_MiniMapItem, since
                            // the lookup's result is used without a check.
                            hitColliders[j].GetComponent<CharacterStats>().health = -1;
                            hitColliders[j].GetComponent<bl_MiniMapItem>().DestroyItem(true);

                            // The counter drops once for each enemy killed.
                            if (EnemyCount.Instance != null && EnemyCount.Instance.KillAllEnemies)
                            {
                                EnemyCount.Instance.Counter--;
                                if (EnemyCount.Instance.EnemyLeft)
                                {
                                    EnemyCount.Instance.EnemyLeft.text = EnemyCount.Instance.Counter.ToString();
                                }

                                // The panel opens on the kill that brings the count to zero or
                                // below, and any later kill in the same blast opens it again.
                                if (EnemyCount.Instance.Counter <= 0)
                                {
                                    EnemyCount.Instance.ActiveObjectivePanel();
                                }
                            }
                        }
                    }
                }

                Collider[] hitColliders1 = Physics.OverlapSphere(Bombs[i].transform.position, 5);
                for (int j = 0; j < hitColliders1.Length; j++)
                {
                    if (hitColliders1[j].gameObject.GetComponent<FPSPlayer>())
                    {
                        hitColliders1[j].gameObject.GetComponent<FPSPlayer>().ApplyDamage(100, null, false);
                    }
                    else if (hitColliders1[j].GetComponent<CharacterStats>())
                    {
                        if (hitColliders1[j].GetComponent<AlliesBehavior>())
                        {
                            // Characters caught by the inner ring alert others within 40 units,
                            // twice the outer ring's 20.
                            hitColliders1[j].GetComponent<AlliesBehavior>().AlertEveryoneInsideRangeTowardsPlayer(40, (FPSPlayer.Instance.GetComponent<CharacterStats>()));
                        }
                        hitColliders1[j].GetComponent<CharacterStats>().health = -1;
                    }
                }
                  
                // The bomb is deactivated before the effect is spawned, but its transform keeps
                // its position, so the explosion appears where the bomb was.
                Bombs[i].gameObject.SetActive(false);
                WeaponEffects.Instance.ExplosionEffect(Bombs[i].transform.position);
            }
            BombBlastButtonObj.gameObject.SetActive(false);
        }
	}

	public void RemoveFromDogSigth(GameObject obj)
	{
	}

    public void SettingSlider()
	{
		// The two tutorial checks are separate, so if both Setting and AgainSetting are set, one
		// tap advances both steps.
		if (TutorialHandling.Instance != null)
		{
			if (TutorialHandling.Instance.Setting)
			{
				TutorialHandling.Instance.Setting = false;
				TutorialHandling.Instance.SensitivityAdjust = true;
                TutorialHandling.Instance.OnlyOnceTrue();
            }
		}

		if (TutorialHandling.Instance != null)
		{
			if (TutorialHandling.Instance.AgainSetting)
			{
				TutorialHandling.Instance.AgainSetting = false;
				TutorialHandling.Instance.Gernade = true;
                TutorialHandling.Instance.OnlyOnceTrue();

            }
		}

        Color temp;
		// The current sprite holds the panel's state, and DefaultTexture means closed. During the
		// one-second slide the icon is hidden (sprite null, alpha 0), and an Invoke then restores
		// the other sprite. A second tap within that second finds a null sprite, takes the closing
		// branch and plays SettingOf.
		if (SettingSliderButton.GetComponent<Image>().sprite == DefaultTexture)
		{
			SettingSliderButton.GetComponent<Image>().sprite = null;
            temp = SettingSliderButton.GetComponent<Image>().color;
            temp.a = 0;
            SettingSliderButton.GetComponent<Image>().color = temp;
            Invoke("ClickTextureFunc", 1.0f);
			SettingPanel.GetComponent<Animation>().Play("SettingOn");
		}
		else
		{
			SettingSliderButton.GetComponent<Image>().sprite = null;
            temp = SettingSliderButton.GetComponent<Image>().color;
            temp.a = 0;
            SettingSliderButton.GetComponent<Image>().color = temp;

            Invoke("DefaultTextureFunc", 1.0f);
			SettingPanel.GetComponent<Animation>().Play("SettingOf");
		}
	}

    void ClickTextureFunc()
    {
        Color temp = SettingSliderButton.GetComponent<Image>().color;
        temp.a = 1;
        SettingSliderButton.GetComponent<Image>().color = temp;
        SettingSliderButton.GetComponent<Image>().sprite = ClickTexture;
    }

    void DefaultTextureFunc()
    {
        Color temp = SettingSliderButton.GetComponent<Image>().color;
        temp.a = 1;
        SettingSliderButton.GetComponent<Image>().color = temp;
        SettingSliderButton.GetComponent<Image>().sprite = DefaultTexture;
    }

	public void RestartButton()
    {
    }

	public void JumpButton()
    {
    }

    public void TimeButton()
    {
		// The charge count lives only in the first child's label and is parsed on each tap, so
		// that label must hold an integer or int.Parse throws. Example: with label 3 and no
		// slow-down, a tap makes the label 2 and halves time. The next tap ends the slow-down
		// without spending a charge.
		int GetBullet = int.Parse(TimeButtonObj.transform.GetChild(0).GetComponent<Text>().text);
		if (GetBullet > 0)
		{
			if (!TimeSlow)
			{
				GetBullet--;
				TimeButtonObj.transform.GetChild(0).GetComponent<Text>().text = GetBullet.ToString();
				TImeSlowButtonPressed = true;
				TimeSlowFunction();
			}
			else
			{
				TImeSlowButtonPressed = false;
				EndTimeSlowFunction();
			}
		}
		else
		{
            // With no charges left, a tap can only end an active slow-down, and it refills the
            // second child's fill image to full.
            if (TimeSlow)
            {
                Instance.TimeButtonObj.transform.GetChild(1).GetComponent<Image>().fillAmount = 1;
                TImeSlowButtonPressed = false;
                EndTimeSlowFunction();
            }
        }
	}

    public void TimeSlowFunction()
    {
        TimeSlow = true;
        // Invoke delays and WaitForSeconds waits also run at half speed while this holds.
        Time.timeScale = 0.5f;
	}

    public void EndTimeSlowFunction()
    {
        TimeSlow = false;
        Time.timeScale = 1;
	}

    public void RunButton()
    {
    }

    public void SecondGunButton()
    {
    }

    void WalkToRun()
    {
    }

    public void GetUpButton()
    {
    }

    void RunToWalk()
    {
    }
}
