/*
 * Drives the main menu through the host and checks which panels under Canvas are shown. It covers
 * start-up and the saved PanelNumber, the fade that moves from panel to panel, and the buttons
 * that pick mode, level and weapon. Progress and choices are read back from PlayerPrefs, and some
 * tests run until a Level scene with a DialogueHandling is loaded.
 * StagesSelectionWithAnimation.Counter is static; HostTest resets it to 0, and the tests set it
 * directly.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    static string[] Panels() => ShownChildren("Canvas");

    [Fact]
    public void StartUpFillsTheLoadingBarAndFadesIntoTheMainMenu()
    {
        // Host.Start resets a saved PanelNumber to 0, so start-up always begins on the loading
        // panel.
        PlayerPrefs.SetInt("PanelNumber", 4);
        Host.Start();
        Assert.Equal(0, PlayerPrefs.GetInt("PanelNumber"));
        Assert.Equal(new[] { "LoadingPanel" }, Panels());
        // By 2.1 seconds the bar is full and RemoveADDS is saved as 1, but the main menu only
        // shows by 3.6 seconds.
        Play("wait 2.1");
        Assert.Equal(1, Get<Image>("Fill").fillAmount);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveADDS"));
        Assert.Equal(new[] { "LoadingPanel" }, Panels());
        Play("wait 1.5");
        Assert.Equal(new[] { "MainMenuPanel" }, Panels());
    }

    [Fact]
    public void MainMenuOpensOnTheSavedPanelWithTheNoAdsButtonHidden()
    {
        // Entry i is the only panel shown for a saved PanelNumber of i; null means no panel shows,
        // as for 3 and 7.
        string[] expected = { "LoadingPanel", "MainMenuPanel", "FreeAndLevel_WeaponSelection", null, "LevelSelection", "ModeLevel_Zoo", "ModeLevel_Mountain", null };
        for (int panel = 0; panel < expected.Length; panel++)
        {
            // Volume is muted before each load, and opening the menu sets it back to 1.
            AudioListener.volume = 0;
            Open("MainMenu", ("PanelNumber", panel), ("RemoveAds", panel % 2));
            Assert.Equal(expected[panel] == null ? new string[0] : new[] { expected[panel] }, Panels());
            Assert.Equal(1, AudioListener.volume);
        }
    }

    [Fact]
    public void FadeCanvasFadesUpWaitsThenOpensThePanelOfTheFirstTrueFlag()
    {
        Open("MainMenu", ("PanelNumber", 1));
        FadeCanvas menu = Get<FadeCanvas>("MainMenuPanel");
        CanvasGroup group = Get<CanvasGroup>("MainMenuPanel");
        Play("wait 0.2");
        // Opening on the main menu fades it in: a little under half alpha after 0.2 seconds, and
        // full by 2.2 seconds.
        Assert.InRange(group.alpha, 0.35f, 0.5f);
        Play("wait 2");
        Assert.Equal(1, group.alpha);
        Assert.Equal(new[] { "MainMenuPanel" }, Panels());

        menu.LevelSelectionToWeaponSelection = true;
        menu.StartFadeIn = true;
        // Fading out takes about a second, with input blocked meanwhile; the 0.5 second check
        // lands near half alpha.
        Play("wait 0.5");
        Assert.InRange(group.alpha, 0.45f, 0.55f);
        Assert.False(group.interactable);
        Play("wait 0.6");
        // The fade opens LevelSelection rather than WeaponSelection. Afterwards
        // MenuToLevelSelection is false while the flag set here stays true.
        Assert.Equal(new[] { "LevelSelection" }, Panels());
        Assert.False(menu.MenuToLevelSelection);
        Assert.True(menu.LevelSelectionToWeaponSelection);
        // The finished fade leaves the panel at alpha 0 with input back on and StartFadeIn
        // cleared, ready for its next use.
        Assert.Equal((0f, true, false), (group.alpha, group.interactable, menu.StartFadeIn));

        FadeCanvas levels = Get<FadeCanvas>("LevelSelection");
        levels.BeforeLoadingToLoading = true;
        levels.StartFadeIn = true;
        Play("wait 2.5");
        // Fading from level selection to loading saves PanelNumber 0 and shows the loading panel.
        Assert.Equal(0, PlayerPrefs.GetInt("PanelNumber"));
        Assert.Equal(new[] { "LoadingPanel" }, Panels());
    }

    [Fact]
    public void PlayTurnsTheMenuButtonsOffAndFadesIntoLevelSelection()
    {
        Open("MainMenu", ("PanelNumber", 1));
        Play("wait 1", "click CanvasPanelHandler.PlayButton");
        // Play turns off all four menu buttons and plays a sound.
        Assert.Equal(new[] { "PlayOf", "MoreOf", "RateOf", "QuitOf" },
            new[] { "Play", "More", "RateUs", "Quit" }.Select(b => Get<Animation>(b).lastPlayed));
        Assert.True(Get<AudioSource>("SoundEffects").isPlaying);
        Assert.False(Get<FadeCanvas>("MainMenuPanel").StartFadeIn);
        Play("wait 0.04");
        // The fade starts one frame after the click, and both panels show while it runs.
        Assert.True(Get<FadeCanvas>("MainMenuPanel").StartFadeIn);
        Assert.Equal(new[] { "MainMenuPanel", "LevelSelection" }, Panels());
        Play("wait 1.5");
        Assert.Equal(new[] { "LevelSelection" }, Panels());
    }

    [Fact]
    public void LocalizationPanelSwapsWithTheMainMenu()
    {
        Open("MainMenu", ("PanelNumber", 1));
        Play("click CanvasPanelHandler.MainMenuToLocalization");
        Assert.Equal(new[] { "LocalizationPanel" }, Panels());
        Play("click CanvasPanelHandler.LocalizationToMainMenu");
        Assert.Equal(new[] { "MainMenuPanel" }, Panels());
    }

    [Fact]
    public void ModesOpenWeaponSelectionCityAndZooLevels()
    {
        Open("MainMenu", ("PanelNumber", 2));
        // PanelNumber 2 opens on FreeAndLevel_WeaponSelection, where Mode leads to
        // WeaponSelection.
        Play("click CanvasPanelHandler.Mode");
        Assert.Equal(new[] { "WeaponSelection" }, Panels());
        Play("click CanvasPanelHandler.CityLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(new[] { "LevelSelection" }, Panels());

        Open("MainMenu", ("PanelNumber", 2));
        Play("click CanvasPanelHandler.Mode", "click CanvasPanelHandler.ZooLevel");
        // Without ZooEnv saved, the zoo button saves mode 1 and stays on WeaponSelection.
        Assert.Equal(1, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(new[] { "WeaponSelection" }, Panels());
        PlayerPrefs.SetInt("ZooEnv", 1);
        Play("click CanvasPanelHandler.ZooLevel");
        // With ZooEnv saved, the same button saves mode 2 and opens the zoo levels.
        Assert.Equal(2, PlayerPrefs.GetInt("ModeSelected"));
        Assert.Equal(new[] { "ModeLevel_Zoo" }, Panels());
    }

    [Fact]
    public void BackButtonsReturnAndResetTheFaders()
    {
        Open("MainMenu", ("PanelNumber", 4));
        Play("click LevelButtonHandler.CityLevel_1", "wait 1", "click CanvasPanelHandler.Mode_Back");
        Assert.Equal(new[] { "LevelSelection" }, Panels());
        // Going back leaves both the panel left and the panel reached at alpha 0.
        Assert.Equal((0f, 0f), (Get<CanvasGroup>("LevelSelection").alpha, Get<CanvasGroup>("WeaponSelection").alpha));
        Play("wait 1", "click CanvasPanelHandler.LevelSelection_Back");
        Assert.Equal(new[] { "MainMenuPanel" }, Panels());
        Assert.Equal((0f, 0f), (Get<CanvasGroup>("MainMenuPanel").alpha, Get<CanvasGroup>("LevelSelection").alpha));
        // One frame after FreeModeLevel_Back, no objects remain in the engine.
        Play("click CanvasPanelHandler.FreeModeLevel_Back", "wait 0.04");
        Assert.Empty(Engine.Objects);
    }

    [Fact]
    public void CharacterSelectButtonShowsTheDifficultyLoadingAndLoadsLevel()
    {
        Open("MainMenu", ("PanelNumber", 2));
        Play("click CanvasPanelHandler.Mode", "click CanvasPanelHandler.CharacterSelection_SelectButton");
        // The select button shows the difficulty loading panel; one frame later the level's
        // DialogueHandling exists.
        Assert.Equal(new[] { "DifficultyLevelLoading" }, Panels());
        Play("wait 0.04");
        Assert.NotNull(Host.Find<DialogueHandling>());
    }

    [Fact]
    public void LevelSelectOpensUnlockedStagesOnly()
    {
        Open("MainMenu", ("PanelNumber", 4), ("Level3Completed", 1));
        // With Level3Completed saved, a counter of 5 is refused: nothing is saved and the panel
        // stays.
        StagesSelectionWithAnimation.Counter = 5;
        Play("click LevelButtonHandler.CityLevel_1");
        Assert.Equal(0, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal(new[] { "LevelSelection" }, Panels());
        StagesSelectionWithAnimation.Counter = 3;
        Play("click LevelButtonHandler.CityLevel_1");
        // A counter of 3 is accepted and saves LevelSelected as counter + 1, here 4.
        Assert.Equal(4, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal(new[] { "WeaponSelection" }, Panels());

        Open("MainMenu", ("PanelNumber", 4));
        StagesSelectionWithAnimation.Counter = 0;
        Play("click LevelButtonHandler.CityLevel_1");
        // With nothing completed, a counter of 0 still opens level 1. The weapon panel opens at
        // alpha 0.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelSelected"));
        Assert.Equal(new[] { "WeaponSelection" }, Panels());
        Assert.Equal(0, Get<CanvasGroup>("WeaponSelection").alpha);

        Obj("LoadingPanel").SetActive(true);
        Obj("DifficultyLevelLoading").SetActive(true);
        // DisableLoadingObj hides both loading panels and leaves the weapon panel shown.
        Play("click LevelButtonHandler.DisableLoadingObj");
        Assert.Equal(new[] { "WeaponSelection" }, Panels());
    }

    [Fact]
    public void WeaponPickerOpensOnTheNewestUnlockedWeapon()
    {
        // The picker opens on the newest weapon unlocked. It shows Weapon1 with nothing completed,
        // Weapon5 after levels 4 and 8, and Weapon8 after level 14.
        foreach ((string[] completed, string weapon) in new[] { (new string[0], "Weapon1"), (new[] { "Level4Completed", "Level8Completed" }, "Weapon5"), (new[] { "Level14Completed" }, "Weapon8") })
        {
            PlayerPrefs.DeleteAll();
            foreach (string level in completed)
                PlayerPrefs.SetInt(level, 1);
            Open("MainMenu", ("PanelNumber", 4));
            Play("click LevelButtonHandler.CityLevel_1");
            Assert.Equal(new[] { weapon, "Buttons" }, ShownChildren("WeaponSelection"));
            Assert.False(Obj("LockText").activeSelf);
        }
    }

    [Fact]
    public void WeaponPickerStepsShowsLocksAndSelectsUnlockedWeapons()
    {
        Open("MainMenu", ("PanelNumber", 4), ("Level2Completed", 1));
        // Level 2 completed, so the next weapon, Weapon3, shows its lock text.
        Play("click LevelButtonHandler.CityLevel_1", "click Button_Which_Show_Weapon_OneByOne.NextButton");
        Assert.True(Obj("Weapon3").activeSelf);
        Assert.Equal("UNLOCK AT LEVEL 5", Get<Text>("LockText").text);
        Play("click Button_Which_Show_Weapon_OneByOne.PreviousButton");
        Assert.False(Obj("LockText").activeSelf);
        Play("click Button_Which_Show_Weapon_OneByOne.PreviousButton", "click Button_Which_Show_Weapon_OneByOne.PreviousButton");
        // Stepping back wraps around: three steps back from Weapon3 land on the locked Weapon8.
        Assert.True(Obj("Weapon8").activeSelf);
        Assert.Equal("UNLOCK AT LEVEL 15", Get<Text>("LockText").text);
        Assert.True(Obj("LockText").activeSelf);

        Play("click Button_Which_Show_Weapon_OneByOne.SelectButton");
        // Selecting a locked weapon saves no index and starts no fade.
        Assert.Equal(0, PlayerPrefs.GetInt("WeaponSelectedIndex"));
        Assert.False(Get<FadeCanvas>("WeaponSelection").StartFadeIn);

        Play("click Button_Which_Show_Weapon_OneByOne.NextButton", "click Button_Which_Show_Weapon_OneByOne.NextButton");
        Assert.True(Obj("Weapon2").activeSelf);
        Play("click Button_Which_Show_Weapon_OneByOne.SelectButton");
        // Two steps forward from Weapon8 reach Weapon2; selecting it saves index 2 and hides the
        // weapon.
        Assert.Equal(2, PlayerPrefs.GetInt("WeaponSelectedIndex"));
        Assert.Equal(new[] { "Buttons" }, ShownChildren("WeaponSelection"));
        Play("wait 0.9");
        Assert.Equal(1, Get<CanvasGroup>("WeaponSelection").alpha);
        Play("wait 1.2");
        // The panel fades in by 0.9 seconds, the loading panel shows by 2.1, and the level exists
        // by 5.1 seconds.
        Assert.Equal(new[] { "LoadingLevelSelection" }, Panels());
        Play("wait 3");
        Assert.NotNull(Host.Find<DialogueHandling>());
    }
}
