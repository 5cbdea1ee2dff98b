/*
 * The scenes, built from code as the engine would load them from the project's scene files: the
 * objects, their components and every Inspector value the scripts read, registered by build
 * index. Art and sound are blank placeholders.
 */
using System.Collections.Generic;
using EVP;
using GameAnalyticsSDK;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The number of level-selection items and of story levels; it also sizes the per-level arrays
    /// of LevelsController.
    /// </summary>
    public const int Levels = 10;

    public static void Register()
    {
        // The keys are build indices, and each value is the builder method for that scene;
        // Game.Start loads index 0.
        SceneManager.scenes[0] = StartScene;
        SceneManager.scenes[1] = MainMenu;
        SceneManager.scenes[2] = LevelSelection;
        SceneManager.scenes[3] = WeaponSelection;
        SceneManager.scenes[4] = Objective;
        SceneManager.scenes[5] = GamePlay;
    }

    /// <summary>
    /// The parent is set before SetActive, so an object made under an inactive parent stays
    /// inactive in the hierarchy even when active is true. A null parent leaves it at the root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        // The Text sits on a new child named after the label, not on the parent.
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Children(GameObject parent, params string[] names)
    {
        foreach (string name in names) Make(name, parent);
    }

    /// <summary>Three stars, each holding its lit icon as child 0.</summary>
    static GameObject Stars(GameObject parent, bool lit)
    {
        GameObject stars = Make("Stars", parent);
        // Each Star1 to Star3 gets an On child with an Animator, and lit decides whether On starts
        // active. The HUD's stars start lit; those on level-selection items and on the
        // level-complete screen start unlit.
        for (int i = 1; i <= 3; i++) Make("On", Make("Star" + i, stars), lit).AddComponent<Animator>();
        return stars;
    }

    static AudioSource Source(string name, GameObject parent)
    {
        AudioSource source = Make(name, parent).AddComponent<AudioSource>();
        // Each clip takes its source's name, so the printed Play line shows which source played.
        source.clip = new AudioClip { name = name };
        return source;
    }

    static void StartScene()
    {
        GameObject scene = Make("SceneController");
        // The purchase handler shares the controller's object and is wired into m_purchaseHandler.
        scene.AddComponent<SceneController>().m_purchaseHandler = scene.AddComponent<PurchaseHandler>();
        // The stub's Awake keeps the first ConsoliAds across scene loads and destroys any later
        // copy.
        ConsoliAds ads = Make("ConsoliAds").AddComponent<ConsoliAds>();
        ads.rateUsURL = "https://example.com/rate-us";
        ads.moreFunURL = "https://example.com/more-apps";
        Make("GameAnalytics").AddComponent<GameAnalytics>();
        // Its Update opens the main menu once ConsoliAds.Instance exists, which is how scene 0
        // moves on to scene 1.
        Make("PluginsInitialization").AddComponent<PluginsInitialization>();
    }

    static void MainMenu()
    {
        GameObject menu = Make("MainMenu");
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        controller.MainMenuScreen = Make("MainMenuScreen", menu);
        // The remove-ads and unlock-all buttons are children of the main screen, so they hide with
        // it.
        controller.RemoveAdsButton = Make("RemoveAdsButton", controller.MainMenuScreen);
        controller.UnlockAllButton = Make("UnlockAllButton", controller.MainMenuScreen);
        controller.SettingScreen = Make("SettingScreen", menu);
        controller.ExitScreen = Make("ExitScreen", menu);
        // The main menu has no gameplay steering UI, so no steering parent is passed.
        Settings(controller.SettingScreen, null);
    }

    /// <summary>The steering choice and the sound sliders on a screen, with the scene's SoundManager.</summary>
    static void Settings(GameObject screen, Transform gameplaySteering)
    {
        SteeringOptions options = screen.AddComponent<SteeringOptions>();
        GameObject selected = Make("SteeringSelected", screen);
        // The child order follows SteeringMode: ButtonSelected is child 0 (Button) and
        // TiltSelected is child 1 (Tilt).
        Children(selected, "ButtonSelected", "TiltSelected");
        options.SteeringOptionsSelectedParent = selected.transform;
        // In gameplay this is the Steering object, whose children SteeringButtonsUI and TiltUI
        // come in the same Button, Tilt order.
        options.GP_SteeringModeParent = gameplaySteering;

        // Each Settings call makes its own root SoundManager. MainMenu and GamePlay each call
        // Settings once, so every scene that has one gets exactly one.
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.SoundsSlider = Make("SoundsSlider", screen);
        sound.SoundsSlider.AddComponent<Slider>();
        sound.MusicSlider = Make("MusicSlider", screen);
        sound.MusicSlider.AddComponent<Slider>();
        sound.SoundAudioSource = Source("Effects", sound.gameObject);
        sound.IndicatorAudioSource = Source("Indicator", sound.gameObject);
        AudioSource music = Source("Music", sound.gameObject);
        music.loop = true;
        // Music starts as the scene is built and loops. SoundManager reaches this source only
        // through _MusicAudioSources.
        music.Play();
        // The effects and indicator sources form one group; the music source forms the other.
        sound._AudioSources = new List<SoundConfig> { new SoundConfig { m_AudioSource = sound.SoundAudioSource }, new SoundConfig { m_AudioSource = sound.IndicatorAudioSource } };
        sound._MusicAudioSources = new List<SoundConfig> { new SoundConfig { m_AudioSource = music } };
        sound.AchievementSound = new AudioClip { name = "Achievement" };
        // Two clips are given for a completed level.
        sound.LevelCompleteClips = new[] { new AudioClip { name = "LevelComplete1" }, new AudioClip { name = "LevelComplete2" } };
        sound.LevelFailClip = new AudioClip { name = "LevelFail" };
        sound.TimesUpClip = new AudioClip { name = "TimesUp" };
        sound.HydraullicPressureClip = new AudioClip { name = "HydraulicPressure" };
    }

    static void LevelSelection()
    {
        GameObject screen = Make("LevelSelection");
        LevelMenuController menu = screen.AddComponent<LevelMenuController>();
        // Content holds one item per level, Level1 to Level10.
        menu.content = Make("Content", screen);
        for (int i = 1; i <= Levels; i++)
        {
            GameObject item = Make("Level" + i, menu.content);
            Label("Number", item, i.ToString());
            // Each item's children come in this order: Number, Selected, RewardedVideo, Lock,
            // Stars, BestTime.
            Children(item, "Selected", "RewardedVideo", "Lock");
            Stars(item, false);
            Label("BestTime", item);
        }
        menu.NextButton = Make("NextButton", screen);
        // The two notice screens are siblings of Content, not children of an item.
        menu.VideoNotAvailableScreen = Make("VideoNotAvailableScreen", screen);
        menu.UnlockPreviousLevelScreen = Make("UnlockPreviousLevelScreen", screen);
    }

    static void WeaponSelection()
    {
        GameObject panel = Make("GunPanel");
        // GunDescription sits on the panel's root; the values it shows are under Description.
        panel.AddComponent<GunDescription>();
        GameObject description = Make("Description", panel);
        Label("Value", Make("Cash", description));
        Label("Value", Make("Price", description));
        GameObject specification = Make("Specification", description);
        // The four specification sliders come in this order: Damage, FireRate, Accuracy, Clips.
        foreach (string name in new[] { "Damage", "FireRate", "Accuracy", "Clips" }) Make(name, specification).AddComponent<Slider>();
        Make("LockButton", description);
    }

    static void Objective()
    {
        // The objective scene holds only this one label.
        Label("Objective", Make("ObjectiveScreen"), "Find the marked spot and park there.");
    }

    static void GamePlay()
    {
        GameObject thirdPersonCamera = Make("ThirdPersonCamera");
        // The info camera starts inactive; only the third-person camera is live at load.
        GameObject infoCamera = Make("InfoCamera", null, false);

        // The level UI: its first child is the HUD.
        GameObject ui = Make("LevelsUI");
        LevelsUIManager levelsUI = ui.AddComponent<LevelsUIManager>();
        GameObject hud = Make("HUD", ui);
        // Only the HUD is listed as a canvas, so the screens made later under LevelsUI are not in
        // Canvases.
        levelsUI.Canvases = new[] { hud.AddComponent<Canvas>() };
        levelsUI.changeTaskButton = Make("ChangeTaskButton", hud);
        levelsUI.healthBar = Make("HealthBar", hud).AddComponent<Image>();
        levelsUI.minimapCanvas = Make("Minimap", hud);
        levelsUI.StoryModeUI = new[] { Make("StoryModeUI", hud) };
        // The open-world UI is the minimap itself, the same object as minimapCanvas.
        levelsUI.OpenWorldUI = new[] { levelsUI.minimapCanvas };
        levelsUI.DetailedControlsUI = Make("DetailedControls", hud);
        Make("CameraAngles", hud).AddComponent<MultipleCameraAnglesUI>();
        GameObject timerObject = Make("Timer", hud);
        Label("Time", timerObject);
        // The Timer's label is its child "Time". The same Timer goes to LevelsUIManager here and
        // to LevelsController further down.
        Timer timer = levelsUI._timer = timerObject.AddComponent<Timer>();
        GameObject hudStars = Stars(hud, true);
        // The blink panel starts hidden. Activating it runs BlinkAnimation's OnEnable, which hides
        // the panel again after one second.
        levelsUI.blinkPanel = Make("BlinkPanel", hud, false).AddComponent<ResetBlink>();
        levelsUI.blinkPanel.gameObject.AddComponent<BlinkAnimation>();
        levelsUI.ParkingBar = Make("ParkingBar", hud, false);
        levelsUI.ParkingBar.AddComponent<ParkingBarLoaded>();
        // The bar's fill image is nested as ParkingBar, then Frame, then Fill; the bar starts
        // hidden.
        levelsUI.ParkingBarImage = Make("Fill", Make("Frame", levelsUI.ParkingBar)).AddComponent<Image>();
        levelsUI.weaponsUIParent = Make("WeaponsUI", hud).transform;
        // The icons come in the order Sword, Axe, NoWeapon, which matches the character's weapons
        // Sword, Axe; the shield icons likewise match WoodShield, IronShield.
        Children(levelsUI.weaponsUIParent.gameObject, "SwordIcon", "AxeIcon", "NoWeaponIcon");
        levelsUI.shieldsUIParent = Make("ShieldsUI", hud).transform;
        Children(levelsUI.shieldsUIParent.gameObject, "WoodShieldIcon", "IronShieldIcon");

        GameObject controls = Make("VehicleControls", hud);
        levelsUI.VehicleUI = new[] { controls };
        GameObject steering = Make("Steering", controls);
        GameObject steeringButtons = Make("SteeringButtonsUI", steering);
        Children(steeringButtons, "SteerLeft", "SteerRight");
        // The wheel is a child of the steering buttons, so hiding SteeringButtonsUI hides the
        // wheel too, and Game's drag then finds no wheel.
        GameObject steeringWheel = Make("SteeringWheelUI", steeringButtons);
        steeringWheel.AddComponent<SteeringWheel>();
        Make("TiltUI", steering);
        GameObject gear = Make("GearUI", controls);
        GameObject forwardGear = Make("ForwardGear", gear), reverseGear = Make("ReverseGear", gear);
        GameObject race = Make("RaceUI", controls), brake = Make("BrakeUI", controls);
        // The "on" states of the indicators and head lights start hidden.
        levelsUI.LeftIndicatorOnButton = Make("LeftIndicatorOn", controls, false);
        levelsUI.RightIndicatorOnButton = Make("RightIndicatorOn", controls, false);
        levelsUI.BothIndicatorOnButton = Make("BothIndicatorOn", controls, false);
        levelsUI.HeadLightsOnButton = Make("HeadLightsOn", controls, false);

        levelsUI.infoPanel = Make("InfoPanel", ui, false);
        levelsUI.WeaponSelectionDialog = Make("WeaponSelectionDialog", ui, false);
        List<DialogScreen> screens = new List<DialogScreen>();
        // One inactive screen is made for each ScreenName from TimesUpScreen to PauseScreen, that
        // is all nine but none, each named after its value. This relies on PauseScreen being the
        // last value.
        for (ScreenName name = ScreenName.TimesUpScreen; name <= ScreenName.PauseScreen; name++)
            screens.Add(new DialogScreen { _ScreenName = name, ScreenObject = Make(name.ToString(), ui, false) });
        levelsUI.Screens = screens.ToArray();
        // getScreenObject can only be called after Screens is assigned above.
        GameObject levelComplete = levelsUI.getScreenObject(ScreenName.LevelCompleteScreen);
        // The timer's only best-time Text is a label made on the HUD.
        timer.LevelCompletelevelTime = new[] { Label("BestTime", hud).gameObject };
        GameObject levelCompleteStars = Stars(levelComplete, false);
        // Only the pause screen's settings get the gameplay Steering object; the main menu's got
        // null.
        Settings(levelsUI.getScreenObject(ScreenName.PauseScreen), steering.transform);

        // The player: two vehicles, then the on-foot character.
        GameObject vampire = Make("Vampire");
        // The Vampire stands 5 units past the flare at (5, 0, 15). The story parking spots lie at
        // z 30 and 60.
        vampire.transform.position = new Vector3(5, 0, 20);
        vMeleeAttackObject claws = Make("Claws", vampire).AddComponent<vMeleeAttackObject>();
        // The claws' melee manager is on the Vampire itself. The flare's hit box below attacks
        // with these claws.
        claws.meleeManager = vampire.AddComponent<vMeleeManager>();
        PlayerController player = Make("PlayerController").AddComponent<PlayerController>();
        GameObject vehicles = Make("Vehicles");

        VehicleProperties Vehicle(string name, PlayerName playerName, VehicleCameraController.Mode mode, bool pressureBrake)
        {
            // Each vehicle starts inactive under Vehicles. Both the van and the bus are tagged
            // "Van".
            GameObject v = Make(name, vehicles, false);
            v.tag = "Van";
            v.AddComponent<Collider>();
            v.AddComponent<Rigidbody>();
            VehicleStandardInput input = v.AddComponent<VehicleStandardInput>();
            // The physics controller is reached through the input's target. The input starts
            // disabled.
            input.target = v.AddComponent<VehicleController>();
            input.enabled = false;
            MyVehicleController c = v.AddComponent<MyVehicleController>();
            // Every vehicle shares the same HUD objects for steering, gears, race and brake.
            c.SteeringWheelUI = steeringWheel;
            c.SteeringButtonsUI = steeringButtons;
            c.ForwardGearUI = forwardGear;
            c.ReverseGearUI = reverseGear;
            c.RaceUI = race;
            c.BrakeUI = brake;
            c.GearUI = gear;
            LightsController lights = v.AddComponent<LightsController>();
            lights.BrakeLightsRenderer = Make("BrakeLights", v).AddComponent<Renderer>();
            lights.BrakeLightsOnMaterial = new Material { name = "BrakeLightsOn" };
            lights.BrakeLightsOffMaterial = new Material { name = "BrakeLightsOff" };
            lights.IndicatorLeftLight = Make("IndicatorLeft", v).AddComponent<Light>();
            lights.IndicatorRightLight = Make("IndicatorRight", v).AddComponent<Light>();
            // Both indicator lights start at intensity 0, below the stub's default of 1.
            lights.IndicatorLeftLight.intensity = lights.IndicatorRightLight.intensity = 0;
            lights.HeadLight = Make("HeadLight", v, false);
            MyVehicleViewConfig view = v.AddComponent<MyVehicleViewConfig>();
            view.lookAtPoint = Make("LookAtPoint", v).transform;
            view.mode = mode;
            // Only the bus uses the pressure brake.
            return new VehicleProperties { m_playerName = playerName, VehicleObject = v, isPressureBrake = pressureBrake };
        }

        // The on-foot character is a sibling of the vehicles under Vehicles and also starts
        // inactive.
        GameObject character = Make("Character", vehicles, false);
        character.tag = "Player";
        character.layer = LayerMask.NameToLayer("Player");
        character.AddComponent<Collider>();
        character.AddComponent<vThirdPersonMotor>();
        character.AddComponent<vMeleeManager>();
        MyWeaponManager weapons = character.AddComponent<MyWeaponManager>();
        weapons.weaponsParent = Make("Weapons", character).transform;
        Children(weapons.weaponsParent.gameObject, "Sword", "Axe");
        weapons.shieldsParent = Make("Shields", character).transform;
        Children(weapons.shieldsParent.gameObject, "WoodShield", "IronShield");
        character.AddComponent<Animator>();
        // The character's head IK looks at the Vampire.
        character.AddComponent<IKControl>().lookObj = vampire.transform;
        // The array order is Van, Bus, character, while PlayerName puts Player first, so an
        // entry's index is not its PlayerName value.
        player.Vehicles = new[]
        {
            Vehicle("Van", PlayerName.Van, VehicleCameraController.Mode.SmoothFollow, false),
            Vehicle("Bus", PlayerName.Bus, VehicleCameraController.Mode.Orbit, true),
            new VehicleProperties { m_playerName = PlayerName.Player, VehicleObject = character }
        };
        player.VehiclePrefabs = new VehicleProperties[0];

        // The game controller: child 0 holds the story levels, child 1 the open world.
        GameObject game = Make("GameController");
        // The controller is wired to the player, the cameras and the indicator before its children
        // are added.
        GameController controller = game.AddComponent<GameController>();
        controller.m_playerController = player;
        controller.cameraController = thirdPersonCamera.AddComponent<VehicleCameraController>();
        controller.ThirdPersonCamera = thirdPersonCamera;
        controller.InfoCamera = infoCamera;
        controller.m_OffScreenIndicator = game.AddComponent<Greyman.OffScreenIndicator>();
        controller.ammoPrefabs = new GameObject[0];

        // StoryMode is made first, so it is child 0, and OpenWorld is child 1. Both start
        // inactive.
        GameObject story = Make("StoryMode", game, false);
        LevelsController levels = story.AddComponent<LevelsController>();
        levels.m_level = new Level();
        levels._timerScript = timer;
        // These three arrays hold one entry per level, indexed n - 1. EnvNoForEachLevel stays all
        // zeros.
        levels.levelTime = new float[Levels];
        levels.levelHealth = new float[Levels];
        levels.EnvNoForEachLevel = new int[Levels];
        StarController stars = story.AddComponent<StarController>();
        stars.Stars = hudStars;
        stars.LevelCompleteStarUI = levelCompleteStars;
        stars.TimerObject = timerObject;
        for (int n = 1; n <= Levels; n++)
        {
            // Every level gets 100 for both its time and its health entry.
            levels.levelTime[n - 1] = levels.levelHealth[n - 1] = 100;
            // The levels are added in order after the StoryMode components, so Level n is child n
            // - 1.
            Level(story, n);
        }

        GameObject openWorld = Make("OpenWorld", game, false);
        // The open world has its own starting point, with spawns at the origin and at (50, 0, 50).
        openWorld.AddComponent<PlayerConfig>().hasPlayerStartingPoint = true;
        Make("SpawnA", openWorld);
        Make("SpawnB", openWorld).transform.position = new Vector3(50, 0, 50);

        GameObject flare = Make("Flare");
        flare.transform.position = new Vector3(5, 0, 15);
        flare.AddComponent<Collider>();
        VampireFlare vampireFlare = flare.AddComponent<VampireFlare>();
        // The flare starts out marked as thrown.
        vampireFlare.shouldThrow = true;
        flare.AddComponent<FlareTrigger>().m_vampireFlare = vampireFlare;
        // The hit box starts inactive and hands its hits to the Vampire's claws.
        Make("HitBox", flare, false).AddComponent<vHitBox>().attackObject = claws;

        GameObject water = Make("Water");
        // The water's renderer gets its own named material.
        water.AddComponent<Renderer>().material = new Material { name = "Water" };
        water.AddComponent<WaterMovement>();
    }

    /// <summary>
    /// Odd levels are driven in the van, even ones on foot with a second spot to reach. The spawn
    /// and the popup match no task name, so they stay active as the level's characters.
    /// </summary>
    static void Level(GameObject story, int n)
    {
        // Even levels are on foot: level 2 is walked and level 3 is driven in the van.
        bool onFoot = n % 2 == 0;
        // Each level starts inactive under StoryMode.
        GameObject level = Make("Level" + n, story, false);
        PlayerConfig spawn = Make("PlayerSpawn", level).AddComponent<PlayerConfig>();
        spawn.m_playerName = onFoot ? PlayerName.Player : PlayerName.Van;
        spawn.hasPlayerStartingPoint = true;
        Make("SpawnPoint", spawn.gameObject);
        Make("CreatureFoundPopup", level).AddComponent<CreatureFoundTaskController>();
        GameObject info = Make("Info", level);
        info.AddComponent<InfoController>();
        string[] lines = { "Level " + n + ": something lurks near the lake.", onFoot ? "Walk to the marked spots." : "Park the van in the marked spot." };
        // Line1 and Line2 each carry a TypeText, which writes its message into the label when
        // enabled, so the text appears once the level is active.
        for (int i = 0; i < lines.Length; i++) Label("Line" + (i + 1), info).gameObject.AddComponent<TypeText>().message = lines[i];
        for (int spot = 1; spot <= (onFoot ? 2 : 1); spot++)
        {
            // Each spot gets its own Parking parent, so an on-foot level has two Parking children
            // with one ParkingSpot each.
            GameObject parkingSpot = Make("ParkingSpot", Make("Parking", level));
            parkingSpot.AddComponent<Collider>();
            parkingSpot.AddComponent<ParkingController>();
            // The spots lie along z at 30 and 60, turned 90 degrees about y.
            parkingSpot.transform.position = new Vector3(0, 0, 30 * spot);
            parkingSpot.transform.rotation = Quaternion.Euler(0, 90, 0);
        }
    }
}
