/*
 * Plays the Level scene through the host and checks what a player would see there. Each test saves
 * progress with Open, loads the scene, and drives it with wait, click and key commands. It then
 * reads objects by name, static flags and the captured console log. A wait of 0.04 seconds covers
 * at least one frame: the slow-time test shows that one frame lasts 1/30 of a second at normal
 * speed, or 0.5/30 of scaled time at a time scale of 0.5.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
    /// <summary>
    /// Uses activeInHierarchy, so a child under a hidden parent counts as hidden; ShownChildren
    /// looks only at activeSelf.
    /// </summary>
    static bool Shown(string name) => Obj(name).activeInHierarchy;

    [Fact]
    public void MissionCutsceneTypesSpeaksMovesTheCameraAndHandsBackTheControls()
    {
        // LevelSelected 3 picks the mission whose three lines the test steps through.
        Open("Level", ("LevelSelected", 3));
        // While the cutscene runs, the controls take no input: the raycaster is off and the group
        // is fully transparent.
        Assert.Equal((false, 0f), (Get<GraphicRaycaster>("Controls").enabled, Get<CanvasGroup>("Controls").alpha));
        Play("wait 2.9");
        Assert.False(Shown("DialoguePanel"));
        // The first line appears between 2.9 and 3.1 seconds, so only this 0.2 second wait logs
        // it.
        string log = Logged("wait 0.2");
        Assert.Contains("Speaker: A convoy is bringing weapons to the enemy.", log);
        Assert.True(Shown("DialoguePanel"));
        Assert.False(Shown("Loading") || Shown("HUD") || Shown("Select Difficulty"));
        Assert.Equal((0f, 0f, 1f), (Get<CanvasGroup>("MiniMapCanvas2D").alpha, Get<Image>("Gas").color.a, Get<Image>("Steering Wheel").fillAmount));
        string typed = Get<Text>("Line").text;
        // Just after the line appears, fewer than four characters are typed, and they form the
        // start of the line.
        Assert.True(typed.Length < 4 && "A convoy is bringing weapons to the enemy.".StartsWith(typed));
        Assert.Equal("(5, 10, -10)", Obj("Main Camera").transform.position.ToString());
        Play("wait 0.5");
        // In 0.5 seconds the camera moves from x 5 to x 10, keeping y and z.
        Assert.Equal("(10, 10, -10)", Obj("Main Camera").transform.position.ToString());
        Play("wait 3");
        Assert.Equal("A convoy is bringing weapons to the enemy.", Get<Text>("Line").text);
        // After three more seconds the whole line is typed, and the Next button plays its NextOn
        // clip.
        Assert.Equal("NextOn", Get<Animation>("NextButton").lastPlayed);

        Assert.Contains("Speaker: Stop the convoy before it reaches the bridge.", Logged("click DialogueHandling.NextButton", "wait 3"));
        Assert.Equal("(0, 20, -10)", Obj("Main Camera").transform.position.ToString());
        Assert.Contains("Speaker: Then destroy the weapons with a bomb.", Logged("click DialogueHandling.NextButton", "wait 0.9"));
        Assert.Equal("(0, 30, -10)", Obj("Main Camera").transform.position.ToString());
        // The third line is shown, but the button still reads Next until between 0.9 and 1.1
        // seconds after the click.
        Assert.Equal("Next", Get<Text>("Label").text);
        Play("wait 0.2");
        Assert.Equal("OK", Get<Text>("Label").text);

        // On the last line, a click ends the cutscene. The dialogue hides, the HUD and panels come
        // up, the minimap and gas return to full alpha, the controls take input again, and the
        // tutorial starts at MoveTheJoystick.
        Play("click DialogueHandling.NextButton");
        Assert.False(Shown("Dialogue"));
        Assert.True(Shown("HUD") && Shown("Select Difficulty") && Shown("ChooseYourControl"));
        Assert.Equal((1f, 1f), (Get<CanvasGroup>("MiniMapCanvas2D").alpha, Get<Image>("Gas").color.a));
        Assert.Equal((true, 1f), (Get<GraphicRaycaster>("Controls").enabled, Get<CanvasGroup>("Controls").alpha));
        Assert.True(TempGameManager.CutsceneOver && FPSPlayer.Instance.crosshairEnabled && TutorialHandling.Instance.MoveTheJoystick);
        Assert.True(Shown("Tutorial") && Shown("MoveTheJoystick"));
    }

    [Fact]
    public void CutsceneLinesFollowTheLevelAndLanguage()
    {
        Open("Level", ("LevelSelected", 1), ("DifficultyLevel", 1));
        Play("wait 3.1", "click DialogueHandling.NextButton", "wait 3");
        // Level 1's second and third lines are the same text, so both checks read one string.
        Assert.Equal("Clear the square and stay alive.", Get<Text>("Line").text);
        Play("click DialogueHandling.NextButton", "wait 3");
        Assert.Equal("Clear the square and stay alive.", Get<Text>("Line").text);
        Play("click DialogueHandling.NextButton");
        // With a DifficultyLevel saved, the difficulty panel stays hidden after the cutscene; the
        // first test saves none and sees it shown.
        Assert.False(Shown("Select Difficulty"));

        PlayerPrefs.DeleteAll();
        Open("Level");
        // With nothing saved, LevelSelected reads 0 and the line is a single space. The log then
        // holds "Speaker:", two spaces and a line break. Dropping carriage returns lets this match
        // on either line ending.
        Assert.Contains("Speaker:  \n", Logged("wait 3.1").Replace("\r", ""));
        Assert.Equal(" ", Get<Text>("Line").text);

        Localize.currentLanguage = "Arabic";
        Open("Level", ("LevelSelected", 16));
        // In Arabic, level 16 logs no Speaker line and shows its line in Arabic.
        Assert.DoesNotContain("Speaker", Logged("wait 5"));
        Assert.Equal("زعيم العدو محاصر في قلعته.", Get<Text>("Line").text);
    }

    [Fact]
    public void CutsceneWithNothingToHideStillHandsBackTheControls()
    {
        Open("Level", ("LevelSelected", 2));
        // The cutscene is given no objects to hide, to check that it still hands back the controls
        // when that list is empty.
        Host.Find<DialogueHandling>().ObjectWhichYouWantToDisable = new GameObject[0];
        // The three clicks come with no waits between them, yet they still reach the end of the
        // cutscene.
        Play("wait 3.1", "click DialogueHandling.NextButton", "click DialogueHandling.NextButton", "click DialogueHandling.NextButton");
        Assert.Equal((true, 1f), (Get<GraphicRaycaster>("Controls").enabled, Get<CanvasGroup>("Controls").alpha));
        Assert.True(TempGameManager.CutsceneOver);
    }

    [Fact]
    public void KeysAndThePlayersDeathShowTheEndPanels()
    {
        Open("Level");
        // G shows the Quit panel on the next frame, and C then shows GameComplete and hides the
        // HUD and touch canvases.
        Play("key G", "wait 0.04");
        Assert.True(Shown("Quit"));
        Assert.False(Shown("GameComplete"));
        Play("key C", "wait 0.04");
        Assert.True(Shown("GameComplete"));
        Assert.False(Shown("HUDCanvas") || Shown("ControlFreakCanvas"));

        Open("Level");
        // 60 damage leaves the player alive; a further 40 shows GameOver on the next frame.
        FPSPlayer.Instance.ApplyDamage(60, null, false);
        Play("wait 0.04");
        Assert.False(Shown("GameOver"));
        FPSPlayer.Instance.ApplyDamage(40, null, false);
        Play("wait 0.04");
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("HUDCanvas"));
    }

    [Fact]
    public void EndPanelsGoByPriority()
    {
        string[] panels = { "GameOver", "GameComplete", "Quit", "Settings" };
        for (int first = 0; first < panels.Length; first++)
        {
            Open("Level");
            // Panels[first] and every panel after it are flagged, and only panels[first] must
            // show. For example, first = 2 leaves GameOver and GameComplete false with Quit and
            // Settings true, and only Quit shows. So the priority is GameOver, GameComplete, Quit,
            // Settings.
            CanvasHandler.GameOver_bool = first <= 0;
            CanvasHandler.GameComplete_bool = first <= 1;
            CanvasHandler.GameQuit_bool = first <= 2;
            CanvasHandler.Setting_bool = true;
            Play("wait 0.04");
            Assert.Equal(new[] { panels[first] }, panels.Where(Shown));
        }
    }

    [Fact]
    public void WeaponButtonsRaiseFlagsThatANewLevelClears()
    {
        Open("Level");
        // Each weapon button raises its own static flag.
        Play("click ButtonController.NextButton", "click ButtonController.PreviousButton", "click ButtonController.PickUpWeaponButton");
        Assert.True(ButtonController.NextWeapon && ButtonController.PrevWeapon && ButtonController.PickUpWeapon);
        Obj("WatchAdButton").SetActive(true);
        // Reopening the level lowers all three flags and hides the ad button again, though it was
        // shown before.
        Open("Level");
        Assert.False(ButtonController.NextWeapon || ButtonController.PrevWeapon || ButtonController.PickUpWeapon);
        Assert.False(Shown("WatchAdButton"));
    }

    [Fact]
    public void WatchingTheAdAddsAmmoWithOrWithoutAds()
    {
        Open("Level");
        // The scene is not reopened between the two passes, so the second count is read after both
        // ad clicks.
        foreach ((int removeAds, string bullets) in new[] { (0, "90"), (1, "120") })
        {
            PlayerPrefs.SetInt("RemoveADDS", removeAds);
            Obj("WatchAdButton").SetActive(true);
            Play("click ButtonController.WatchAddButton");
            Assert.Equal(bullets, Get<Text>("RemainingBullets").text);
            Assert.False(Shown("WatchAdButton"));
        }
    }

    [Fact]
    public void BombBlastKillsAlertsCountsAndHurtsThePlayer()
    {
        Open("Level");
        Play("click ButtonController.BlastBomb");
        string[] enemies = { "Enemy1", "Enemy2", "Enemy3", "Enemy4" };
        // Only Enemy1 and Enemy2 are within a bomb's reach. They die with health -1, lose their
        // minimap item and turn on the player; Enemy3 and Enemy4 stay at full health with no
        // target.
        Assert.Equal(new[] { -1f, -1f, 100f, 100f }, enemies.Select(e => Get<CharacterStats>(e).health));
        Assert.Equal(new[] { false, false, true, true }, enemies.Select(e => Get<bl_MiniMapItem>(e).enabled));
        CharacterStats player = Get<CharacterStats>("Player");
        Assert.Equal(new[] { player, player, null, null }, enemies.Select(e => Get<AlliesBehavior>(e).target));
        Assert.Equal(0, player.health);
        // The counter falls from four enemies to two, and the label shows the same number.
        Assert.Equal((2, "2"), (EnemyCount.Instance.Counter, Get<Text>("EnemyLeft").text));
        Assert.True(Shown("Explosion"));
        Assert.Equal("(100, 0, 0)", Obj("Explosion").transform.position.ToString());
        Assert.False(Shown("Bomb1") || Shown("Bomb2") || Shown("Bomb3") || Shown("BombBlastButton"));
        // The blast leaves the player at health 0, so GameOver shows on the next frame.
        Play("wait 0.04");
        Assert.True(Shown("GameOver"));
    }

    [Fact]
    public void BlastCountdownCompletesTheLevelOnlyWhenKillingAllEnemies()
    {
        Open("Level");
        // With the counter set to 2, the two enemies in reach of Bomb1 bring it to 0, and the
        // level completes.
        EnemyCount.Instance.Counter = 2;
        Obj("Bomb2").SetActive(false);
        Play("click ButtonController.BlastBomb", "wait 0.04");
        Assert.Equal("0", Get<Text>("EnemyLeft").text);
        Assert.True(Shown("GameComplete"));

        // Enemies 1 and 2 lie within reach of both bombs: each is counted once.
        Open("Level");
        // Moving Bomb2 next to Bomb1 puts both enemies in reach of both bombs. The label still
        // reads 2, so each kill is counted once and the level is not complete.
        Obj("Bomb2").transform.localPosition = new Vector3(10, 0, 0);
        Play("click ButtonController.BlastBomb", "wait 0.04");
        Assert.Equal("2", Get<Text>("EnemyLeft").text);
        Assert.False(Shown("GameComplete"));

        Open("Level");
        // With KillAllEnemies off, Enemy1 still dies but the counter stays at 4.
        EnemyCount.Instance.KillAllEnemies = false;
        Obj("Bomb2").SetActive(false);
        Play("click ButtonController.BlastBomb");
        Assert.Equal((4, -1f), (EnemyCount.Instance.Counter, Get<CharacterStats>("Enemy1").health));

        Open("Level");
        Obj("Bomb1").SetActive(false);
        Obj("Bomb2").SetActive(false);
        // With no active bomb, nothing is hurt and no explosion shows, yet the blast button still
        // hides.
        Play("click ButtonController.BlastBomb");
        Assert.Equal((100f, 4), (Get<CharacterStats>("Enemy1").health, EnemyCount.Instance.Counter));
        Assert.False(Shown("Explosion") || Shown("BombBlastButton"));
    }

    [Fact]
    public void SettingsSliderOpensClosesAndMovesTheTutorialOn()
    {
        Open("Level");
        Obj("Tutorial").SetActive(true);
        Image icon = Get<Image>("SettingSliderButton");
        Play("click ButtonController.SettingSlider");
        // Opening plays SettingOn, clears the icon's sprite and makes it transparent, and moves
        // the tutorial from Setting to SensitivityAdjust.
        Assert.Equal(("SettingOn", null, 0f), (Get<Animation>("SettingPanel").lastPlayed, icon.sprite?.name, icon.color.a));
        Assert.True(TutorialHandling.Instance.SensitivityAdjust && !TutorialHandling.Instance.Setting);
        Assert.Equal(new[] { "SensitivityAdjust" }, ShownChildren("Tutorial"));
        Play("wait 1.05");
        // About a second later the icon comes back as CloseIcon at full alpha.
        Assert.Equal(("CloseIcon", 1f), (icon.sprite.name, icon.color.a));

        TutorialHandling.Instance.AgainSetting = true;
        // Closing with AgainSetting set plays SettingOf and moves the tutorial on to Gernade,
        // clearing AgainSetting.
        Play("click ButtonController.SettingSlider");
        Assert.Equal("SettingOf", Get<Animation>("SettingPanel").lastPlayed);
        Assert.True(TutorialHandling.Instance.Gernade && !TutorialHandling.Instance.AgainSetting);
        Assert.Equal(new[] { "Gernade" }, ShownChildren("Tutorial"));
        Play("wait 1.05");
        Assert.Equal(("SettingIcon", 1f), (icon.sprite.name, icon.color.a));
    }

    [Fact]
    public void SlowTimeSpendsAUseToStartAndEndsFree()
    {
        Open("Level");
        // Starting slow time halves the time scale and spends one use, leaving 2.
        Play("click ButtonController.TimeButton");
        Assert.Equal((0.5f, "2"), (Time.timeScale, Get<Text>("Uses").text));
        Play("wait 0.04");
        Assert.Equal(0.5f / 30, Time.deltaTime, 4);
        // Ending slow time early restores normal speed without spending another use.
        Play("click ButtonController.TimeButton");
        Assert.Equal((1f, "2"), (Time.timeScale, Get<Text>("Uses").text));

        Get<Text>("Uses").text = "1";
        // Spending the last use leaves 0 uses and sets the fill to 0.25; ending it refills to 1.
        Play("click ButtonController.TimeButton");
        Assert.Equal((0.5f, "0", 0.25f), (Time.timeScale, Get<Text>("Uses").text, Get<Image>("Fill").fillAmount));
        Play("click ButtonController.TimeButton");
        Assert.Equal((1f, "0", 1f), (Time.timeScale, Get<Text>("Uses").text, Get<Image>("Fill").fillAmount));
        Get<Image>("Fill").fillAmount = 0.25f;
        // With no uses left and the fill at 0.25, a click changes neither speed nor fill.
        Play("click ButtonController.TimeButton");
        Assert.Equal((1f, 0.25f), (Time.timeScale, Get<Image>("Fill").fillAmount));
    }

    [Fact]
    public void ArabicTextIsShapedLetterByLetterInVisualOrder()
    {
        Open("Level");
        Play("wait 0.04");
        // Initial, medial and final forms, tashkeel kept after its letter, isolated alef maksura, Hindu digits.
        Assert.Equal("\u0661\u0662 \uFEEF\uFEEE\uFE98\uFEB4\uFEE4\uFEDF\uFE8D \uFEF2\uFED3 \uFEDA\u064E\uFE91\u0650 \uFE8E\uFE92\u064B\uFEA3\u064E\uFEAE\u0652\uFEE3\u064E",
            Get<TextMesh>("Arabic3D").text);
        // Isolated lam-alef, isolated kaf and yeh.
        Assert.Equal("\u0663 \uFEF1\uFEAA\uFEE8\uFEA0\uFEDF\uFE8D \uFED9\uFEAE\uFE98\uFE97 \uFEFB", Get<Text>("ArabicGUI").text);
        // In English, the plain Arabic label keeps its text and digits unshaped.
        Assert.Equal("المهمة 7", Get<Text>("ArabicNumbers").text);
        // Tashkeel dropped, final lam-alef, Western digits kept in their order, brackets mirrored.
        Assert.Equal("This sentence (wrong display):\nالسَّلام عليكم (2026)\n\nWill appear correctly as:\n(2026) \uFEE2\uFEDC\uFEF4\uFEE0\uFECB \uFEE1\uFEFC\uFEB4\uFEDF\uFE8D",
            Get<GUIText>("ArabicExample").text);

        Localize.currentLanguage = "Arabic";
        Open("Level");
        Play("wait 0.04");
        // Once the language is Arabic, the same label is shaped letter by letter.
        Assert.Equal("\u0667 \uFE94\uFEE4\uFEEC\uFEE4\uFEDF\uFE8D", Get<Text>("ArabicNumbers").text);
    }

    [Fact]
    public void MeshBacklightTakesRedThenYellow()
    {
        // Red wins when both flags are set, yellow shows when only it is set, and with neither the
        // material keeps white.
        foreach ((bool red, bool yellow, string colour) in new[] { (true, true, "RGBA(1, 0, 0, 1)"), (false, true, "RGBA(1, 0.92, 0.016, 1)"), (false, false, "RGBA(1, 1, 1, 1)") })
        {
            Open("Level");
            ChangingMeshBackLight_Color backLight = Get<ChangingMeshBackLight_Color>("BackLight");
            (backLight.Red, backLight.Yellow) = (red, yellow);
            Play("wait 0.04");
            Assert.Equal(colour, Get<MeshRenderer>("BackLight").material.color.ToString());
        }
    }
}
