// The scenes that Unity would load, built in code: the objects, names, children and field values that
// the scripts look up. Any scene name not built here loads an empty scene.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host.Load calls Build between Engine.NewScene and Engine.Begin, and Engine.Awaken returns at
/// once while building, so no Awake runs until every object and field set here is in place; Begin
/// then wakes the active roots in tree order.
/// </summary>
public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "First") Obj("Loading").AddComponent<Loading_Dot_Animation>();
        else if (scene == "MainMenu") MainMenu();
        else if (scene == "Level") Level();
    }

    /// <summary>
    /// A null parent leaves the object as a root, which Engine.Begin and Host.Show find by parent
    /// == null; an inactive object is skipped, with everything under it, by Engine.Awaken,
    /// Engine.Frame and Host.Show.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Sets the position relative to the parent and returns the object, so it can wrap an Obj call.
    /// </summary>
    static GameObject At(GameObject obj, float x, float y, float z)
    {
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        Text label = Obj(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Picture(string name, GameObject parent, Sprite sprite = null)
    {
        Image image = Obj(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    /// <summary>A hidden panel that fades up from alpha 0 when shown.</summary>
    static FadeCanvas Faded(string name, GameObject parent, float time)
    {
        // Created inactive, so none of its scripts wake or update, and Show does not list it until
        // something activates it; alpha starts at 0 on its CanvasGroup.
        GameObject panel = Obj(name, parent, false);
        panel.AddComponent<CanvasGroup>().alpha = 0;
        FadeCanvas fade = panel.AddComponent<FadeCanvas>();
        fade.Speed = 1;
        fade.time = time;
        return fade;
    }

    /// <summary>A loading bar two levels below its panel: the panel's FadeCanvas goes on when it is full.</summary>
    static void Bar(FadeCanvas panel)
    {
        LoadingBar bar = Obj("Fill", Obj("Bar", panel.gameObject)).AddComponent<LoadingBar>();
        // The Image sits on the same Fill object as the LoadingBar.
        bar.loadingbar = bar.gameObject.AddComponent<Image>();
        bar.speed = 0.5f;
    }

    static void Sound(GameObject obj)
    {
        // SoundEffectsHelper plays the AudioSource found on its own object, so both components
        // must share one object.
        obj.AddComponent<AudioSource>();
        obj.AddComponent<SoundEffectsHelper>();
    }

    static void MainMenu()
    {
        Sound(Obj("SoundEffects"));
        GameObject canvas = Obj("Canvas");
        canvas.AddComponent<WeaponInfo>();
        canvas.AddComponent<StagesSelectionWithAnimation>();
        CanvasPanelHandler panels = canvas.AddComponent<CanvasPanelHandler>();

        // Loading panels get time 5, the menu panels 0.5.
        FadeCanvas loading = Faded("LoadingPanel", canvas, 5);
        loading.LoadingToMenu = true;
        Bar(loading);
        FadeCanvas mainMenu = Faded("MainMenuPanel", canvas, 0.5f);
        mainMenu.MenuToLevelSelection = true;
        panels.MainMenuButtons = new GameObject[4];
        string[] buttons = { "Play", "More", "RateUs", "Quit" };
        for (int i = 0; i < 4; i++)
        {
            panels.MainMenuButtons[i] = Obj(buttons[i], mainMenu.gameObject);
            // Each button gets an Animation; Show prints "playing" plus the name once one has been
            // played.
            panels.MainMenuButtons[i].AddComponent<Animation>();
        }
        FadeCanvas levels = Faded("LevelSelection", canvas, 0.5f);
        levels.LevelSelectionToWeaponSelection = true;
        FadeCanvas weapons = Faded("WeaponSelection", canvas, 0.5f);
        weapons.WeaponSelectionToLoading = true;
        FadeCanvas loadingLevel = Faded("LoadingLevelSelection", canvas, 5);
        loadingLevel.LoadingToLevel = true;
        Bar(loadingLevel);
        // These four references chain the panels in order: LoadingPanel, MainMenuPanel,
        // LevelSelection, WeaponSelection, LoadingLevelSelection.
        loading.MainMenu = mainMenu.gameObject;
        mainMenu.LevelSelection = levels.gameObject;
        levels.WeaponSelection = weapons.gameObject;
        weapons.LoadingLevel = loadingLevel.gameObject;

        panels.LoadingPanel = loading.gameObject;
        panels.MainMenuPanel = mainMenu.gameObject;
        panels.LevelSelection = levels.gameObject;
        panels.WeaponSelection = weapons.gameObject;
        panels.FreeAndLevel_WeaponSelection = Obj("FreeAndLevel_WeaponSelection", canvas, false);
        panels.ModeLevel_Zoo = Obj("ModeLevel_Zoo", canvas, false);
        panels.ModeLevel_Mountain = Obj("ModeLevel_Mountain", canvas, false);
        panels.ZooMode = Obj("ZooMode", canvas, false);
        panels.MountainMode = Obj("MountainMode", canvas, false);
        // NoAdsButton is the only one of these extra objects created active.
        panels.NoAdsButton = Obj("NoAdsButton", canvas);
        panels.DifficultyLevel = Obj("DifficultyLevel", canvas, false);
        panels.DifficultyLevelLoading = Obj("DifficultyLevelLoading", canvas, false);
        panels.LocalizationPanel = Obj("LocalizationPanel", canvas, false);

        LevelButtonHandler levelButtons = levels.gameObject.AddComponent<LevelButtonHandler>();
        levelButtons.Level_Panel = levels.gameObject;
        // Four slots; slot 1 is left null.
        levelButtons.LoadingPanels = new[] { loading.gameObject, null, loadingLevel.gameObject, panels.DifficultyLevelLoading };

        Button_Which_Show_Weapon_OneByOne picker = weapons.gameObject.AddComponent<Button_Which_Show_Weapon_OneByOne>();
        picker.Weapon = new GameObject[8];
        // Weapon1 to Weapon8, all inactive.
        for (int i = 0; i < 8; i++)
            picker.Weapon[i] = Obj("Weapon" + (i + 1), weapons.gameObject, false);
        GameObject pickerButtons = Obj("Buttons", weapons.gameObject);
        picker.LockText = Label("LockText", pickerButtons, "").gameObject;
        // Plain objects with no components; Host's click command reaches methods by component
        // type, not through these objects.
        foreach (string name in new[] { "Next", "Previous", "Select", "BackButton" })
            Obj(name, pickerButtons);
    }

    static void Level()
    {
        // The manager ends up holding most of the level's single-instance scripts; since each type
        // appears once here, each static Instance set in Awake refers to these components.
        GameObject manager = Obj("GameManager");
        manager.AddComponent<TempGameManager>();
        manager.AddComponent<OffSound>();
        Sound(manager);

        // The cutscene: a root, a child, then the dialogue object.
        GameObject dialogue = Obj("Dialogue", Obj("CutsceneCanvas", Obj("Cutscene")));
        dialogue.AddComponent<AudioSource>();
        TypeWriterEffect typeWriter = dialogue.AddComponent<TypeWriterEffect>();
        typeWriter.delay = 0.05f;
        DialogueHandling cutscene = dialogue.AddComponent<DialogueHandling>();
        GameObject panel = Obj("DialoguePanel", dialogue);
        cutscene.ImageObj = Obj("Image", panel);
        cutscene.HeadingObj = Obj("Heading", panel);
        cutscene.TextObj = Label("Line", panel, "").gameObject;
        // LocalizeText writes into the Text on its own object, which Label supplies.
        cutscene.TextObj.AddComponent<Localize>();
        cutscene.NextButtonObj = Obj("NextButton", panel, false);
        Label("Label", cutscene.NextButtonObj, "Next").gameObject.AddComponent<Localize>();
        foreach (GameObject animated in new[] { cutscene.ImageObj, cutscene.HeadingObj, cutscene.NextButtonObj })
            animated.AddComponent<Animation>();
        // Three entries, the same count as DialoguePositions below.
        cutscene.Text = new[] { "", "", "" };
        cutscene.Loading = Obj("Loading");

        CameraPositioningAccordingToDialogue cameraPositions = Obj("CameraPositions").AddComponent<CameraPositioningAccordingToDialogue>();
        cameraPositions.CameraObj = Obj("Main Camera");
        cameraPositions.DialoguePositions = new GameObject[3];
        // Group 0 gets three positions, groups 1 and 2 one each, at x = 5i, y = 10 + 10·group, z =
        // -10: Group0 Position2 sits at (10, 10, -10), Group2 Position0 at (0, 30, -10).
        for (int group = 0; group < 3; group++)
        {
            cameraPositions.DialoguePositions[group] = Obj("Group" + group, cameraPositions.gameObject);
            for (int i = 0; i < (group == 0 ? 3 : 1); i++)
                At(Obj("Position" + i, cameraPositions.DialoguePositions[group]), 5 * i, 10 + 10 * group, -10);
        }
        cutscene.CameraObjPos = cameraPositions.gameObject;

        cutscene.ControlFreakCanvas = Obj("ControlFreakCanvas");
        GameObject controls = Obj("Controls", cutscene.ControlFreakCanvas);
        controls.AddComponent<GraphicRaycaster>();
        controls.AddComponent<CanvasGroup>();

        GameObject miniMap = Obj("MiniMapCanvas2D");
        miniMap.AddComponent<CanvasGroup>();
        GameObject car = Obj("RCCCanvas");
        foreach (string name in new[] { "Gas", "Brake", "Right", "Left", "Steering Wheel" })
            Picture(name, car);
        Obj("ChooseYourControl", car, false);

        // The in-game HUD and its buttons.
        GameObject hudCanvas = Obj("HUDCanvas");
        GameObject hud = Obj("HUD", hudCanvas);
        // ButtonController goes on HUDCanvas itself, while its buttons sit under the HUD child.
        ButtonController buttons = hudCanvas.AddComponent<ButtonController>();
        // Named sprites let Show print "image SettingIcon" or "image CloseIcon" for the slider
        // button.
        buttons.DefaultTexture = new Sprite { name = "SettingIcon" };
        buttons.ClickTexture = new Sprite { name = "CloseIcon" };
        buttons.WatchAddButtonObj = Obj("WatchAdButton", hud);
        buttons.SettingSliderButton = Picture("SettingSliderButton", hud, buttons.DefaultTexture).gameObject;
        buttons.SettingPanel = Obj("SettingPanel", hud);
        buttons.SettingPanel.AddComponent<Animation>();
        buttons.TimeButtonObj = Obj("TimeButton", hud);
        Label("Uses", buttons.TimeButtonObj, "3");
        // Show prints this as "fill 0.25".
        Picture("Fill", buttons.TimeButtonObj).fillAmount = 0.25f;
        buttons.BombBlastButtonObj = Obj("BombBlastButton", hud);
        // AmmoPickup parses this text with int.Parse and adds ammoToAdd, so it must stay a whole
        // number: 60 + 30 gives "90".
        buttons.RemainingBullets = Label("RemainingBullets", hud, "60");

        cutscene.ObjectWhichYouWantToDisable = new[] { miniMap, car, Obj("Select Difficulty"), hud };

        CanvasHandler end = Obj("EndCanvas").AddComponent<CanvasHandler>();
        // The end panels start inactive.
        end.GameComplete = Obj("GameComplete", end.gameObject, false);
        end.GameOver = Obj("GameOver", end.gameObject, false);
        end.Quit = Obj("Quit", end.gameObject, false);
        end.Setting = Obj("Settings", end.gameObject, false);
        end.CanvasesWhichYouWantToDisable = new[] { hudCanvas, cutscene.ControlFreakCanvas };

        // The player and the enemies, placed so that one blast shows every branch: enemies inside 5
        // and inside 20 of bomb 1, one out of reach, the player within 5 of bomb 2, and one beside
        // bomb 3, which is not planted.
        GameObject player = At(Obj("Player"), 102, 0, 0);
        player.AddComponent<Collider>();
        // FPSPlayer.ApplyDamage subtracts from this and sets GameOver_bool at 0 or below, so 100
        // damage or more in total ends the game.
        player.AddComponent<CharacterStats>().health = 100;
        player.AddComponent<FPSPlayer>();
        GameObject enemies = Obj("Enemies");
        // Distances along x: Enemy1 is 3 from Bomb1 at 0, Enemy2 15, Enemy3 50; the player at 102
        // is 2 from Bomb2 at 100; Enemy4 at 201 is 1 from Bomb3 at 200.
        float[] enemyX = { 3, 15, 50, 201 };
        for (int i = 0; i < enemyX.Length; i++)
        {
            GameObject enemy = At(Obj("Enemy" + (i + 1), enemies), enemyX[i], 0, 0);
            enemy.layer = 15;
            // AlliesBehavior finds allies through Physics.OverlapSphere, which returns colliders,
            // then reads AlliesBehavior from the same object, so each enemy needs both.
            enemy.AddComponent<Collider>();
            enemy.AddComponent<CharacterStats>().health = 100;
            enemy.AddComponent<AlliesBehavior>();
            enemy.AddComponent<bl_MiniMapItem>();
        }
        GameObject bombs = Obj("Bombs");
        buttons.Bombs = new[] { At(Obj("Bomb1", bombs), 0, 0, 0), At(Obj("Bomb2", bombs), 100, 0, 0), At(Obj("Bomb3", bombs, false), 200, 0, 0) };

        EnemyCount count = manager.AddComponent<EnemyCount>();
        count.KillAllEnemies = true;
        // Counter and the EnemyLeft label both start at 4, the length of enemyX.
        count.Counter = enemyX.Length;
        count.EnemyLeft = Label("EnemyLeft", hud, enemyX.Length.ToString());
        WeaponEffects effects = manager.AddComponent<WeaponEffects>();
        // A root object, inactive until WeaponEffects.ExplosionEffect moves it and activates it.
        effects.Explosion = Obj("Explosion", null, false);
        manager.AddComponent<AmmoPickup>().ammoToAdd = 30;
        TutorialHandling tutorial = manager.AddComponent<TutorialHandling>();
        // With only Setting true, OnlyOnceTrue picks "Setting" as the furthest step, activates
        // that hint and hides the others, including MoveTheJoystick.
        tutorial.Setting = true;
        tutorial.ParentTutorialObj = Obj("Tutorial", null, false);
        foreach (string step in new[] { "MoveTheJoystick", "Setting", "SensitivityAdjust", "AgainSetting", "Gernade" })
            Obj(step, tutorial.ParentTutorialObj, step == "MoveTheJoystick");

        // Arabic text and the mesh backlight.
        GameObject arabic = Obj("ArabicTexts");
        GameObject mesh = Obj("Arabic3D", arabic);
        // The TextMesh gives Fix3dTextCS a target, and Show reads its text.
        mesh.AddComponent<TextMesh>();
        mesh.AddComponent<Fix3dTextCS>().text = "مَرْحَبًا بِكَ في المستوى 12";
        Label("ArabicGUI", arabic, "").gameObject.AddComponent<FixGUITextCS>().text = "لا تترك الجندي 3";
        Label("ArabicNumbers", arabic, "المهمة 7").gameObject.AddComponent<FixGUITextCS>().ConvertNumber = true;
        GameObject example = Obj("ArabicExample", arabic);
        // GUIText is the third text kind Show reads, after Text and TextMesh.
        example.AddComponent<GUIText>();
        example.AddComponent<SetArabicTextExample>().text = "السَّلام عليكم (2026)";
        GameObject backLight = Obj("BackLight");
        // Show prints the MeshRenderer's material colour for this object.
        backLight.AddComponent<MeshRenderer>();
        backLight.AddComponent<ChangingMeshBackLight_Color>().Red = true;
    }
}
