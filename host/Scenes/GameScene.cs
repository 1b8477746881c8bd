// The "game" scene (and "mp_game"): the driving screen, its panels and controls, the car and character prefabs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Sizes the player's prefabs: one car prefab for each index, named Car0 to Car2.
    /// </summary>
    public const int VehicleCount = 3;

    /// <summary>
    /// Builds the driving screen on a Canvas that carries the shared services, then wires the
    /// GameController's fields to the objects built here; the object names become the paths host
    /// commands address, such as "PausePanel/Buttons/Resume".
    /// </summary>
    static GameController Game()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Services(canvas);
        Ui.Add<TestAds>("TestAds");

        GameObject gameObject = Ui.Obj("GameController");
        // The game, score, UI and event message controllers share one object, so components that
        // look for each other on the same GameObject can find one another.
        GameController game = gameObject.AddComponent<GameController>();
        gameObject.AddComponent<ScoreController>();
        UIController ui = gameObject.AddComponent<UIController>();
        UIEventMessage eventMessage = gameObject.AddComponent<UIEventMessage>();
        eventMessage.canvasGroup = Ui.Add<CanvasGroup>("EventMessage", canvas, false);
        eventMessage.text = Ui.Label(eventMessage.canvasGroup.transform, "Text");

        SFX sfx = Ui.Add<SFX>("SFX");
        sfx.audioSource = sfx.gameObject.AddComponent<AudioSource>();
        sfx.pedestrian = new AudioClip("pedestrian");
        ui.sfx = sfx.gameObject;

        // Two cameras, one for driving and one for walking, each given its own Camera component.
        game.rccCamera = Ui.Add<RCC_Camera>("RCCCamera");
        game.rccCamera.gameObject.AddComponent<Camera>();
        game.tpsCamera = Ui.Add<SmoothCamera>("TPSCamera");
        game.tpsCamera.gameObject.AddComponent<Camera>();
        game.tpsCamera.offset = new Vector3(0, 2, -6);
        // above the character's aim point, looking down at it
        game.tpsCamera.transform.position = new Vector3(0, 3.7f, -6);

        game.lblXP = Ui.Label(canvas, "XP");
        // The speed limit label is the "Value" child of the SpeedLimitSign object, not of the
        // canvas.
        game.speedLimit = Ui.Label(Ui.Obj("SpeedLimitSign", canvas).transform, "Value");
        Ui.Button(canvas, "Pause", game.OnPauseClicked);
        ui.leftBlinker = Ui.Toggle(canvas, "LeftBlinker");
        ui.rightBlinker = Ui.Toggle(canvas, "RightBlinker");
        ui.seatbelt = Ui.Toggle(canvas, "Seatbelt");
        Ui.Localized(ui.seatbelt.transform, "Text", LANG.Key.SEATBELT);

        // Both transmission panels have their own Throttle and Brake, so a host command must name
        // the panel, for example "press AutoTransmission/Throttle"; a bare "Throttle" reaches only
        // the first match.
        game.panelAutoTransmission = Ui.Obj("AutoTransmission", canvas);
        Pedal(game.panelAutoTransmission.transform, "Throttle", UIInputControl.Type.THROTTLE);
        Pedal(game.panelAutoTransmission.transform, "Brake", UIInputControl.Type.BRAKE);
        game.panelManualTransmission = Ui.Obj("ManualTransmission", canvas);
        Pedal(game.panelManualTransmission.transform, "Throttle", UIInputControl.Type.THROTTLE);
        Pedal(game.panelManualTransmission.transform, "Brake", UIInputControl.Type.BRAKE);
        Pedal(game.panelManualTransmission.transform, "Handbrake", UIInputControl.Type.HANDBRAKE);
        game.panelSteeringArrows = Ui.Obj("SteeringArrows", canvas);
        Pedal(game.panelSteeringArrows.transform, "Left", UIInputControl.Type.LEFT);
        Pedal(game.panelSteeringArrows.transform, "Right", UIInputControl.Type.RIGHT);
        game.panelSteeringJoystick = Ui.Obj("SteeringJoystick", canvas);
        // The joystick name equals the object name, so "joystick RightJoystick X Y" finds it by
        // path and SetPosition addresses it by the same string.
        Ui.Add<UltimateJoystick>("RightJoystick", game.panelSteeringJoystick.transform).joystickName = "RightJoystick";

        game.panelStart = Ui.Obj("StartPanel", canvas, false);
        game.panelStart.AddComponent<CanvasGroup>();
        game.panelStart.AddComponent<Fader>();
        Ui.Localized(game.panelStart.transform, "Text", LANG.Key.GET_READY);
        game.panelStartButtons = Ui.Obj("Buttons", game.panelStart.transform, false);
        Ui.Button(game.panelStartButtons.transform, "Go", game.OnResumeClicked);

        game.panelPaused = Ui.Obj("PausePanel", canvas, false);
        Ui.Localized(game.panelPaused.transform, "Text", LANG.Key.GAME_PAUSED);
        // The pause, level completed and level failed panels each have a "Buttons" child with
        // Restart and Quit, so these buttons must be named with their panel.
        game.panelPausedButtons = Ui.Obj("Buttons", game.panelPaused.transform);
        Ui.Button(game.panelPausedButtons.transform, "Resume", game.OnResumeClicked);
        Ui.Button(game.panelPausedButtons.transform, "Restart", game.OnRestartClicked);
        Ui.Button(game.panelPausedButtons.transform, "Quit", game.OnQuitClicked);
        Ui.Button(game.panelPausedButtons.transform, "RemoveAds", game.OnRemoveAdsClicked);
        // MoreGames is added without a click handler; the MoreGames component is put on the
        // button's object instead.
        Ui.Button(game.panelPausedButtons.transform, "MoreGames").gameObject.AddComponent<MoreGames>();

        game.panelLevelCompleted = Ui.Obj("LevelCompletedPanel", canvas, false);
        game.panelLevelCompleted.AddComponent<CanvasGroup>();
        game.panelLevelCompleted.AddComponent<Fader>();
        Ui.Localized(game.panelLevelCompleted.transform, "Text", LANG.Key.LEVEL_COMPLETED);
        game.completedXP = Ui.Label(game.panelLevelCompleted.transform, "XP");
        game.completedStars = Ui.Add<LevelStars>("Stars", game.panelLevelCompleted.transform);
        // Three stars in each state, StarOn1 to StarOn3 and StarOff1 to StarOff3, paired by index.
        game.completedStars.starsOn = new GameObject[3];
        game.completedStars.starsOff = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            game.completedStars.starsOn[i] = Ui.Obj("StarOn" + (i + 1), game.completedStars.transform);
            game.completedStars.starsOff[i] = Ui.Obj("StarOff" + (i + 1), game.completedStars.transform);
        }
        game.panelLevelCompletedButtons = Ui.Obj("Buttons", game.panelLevelCompleted.transform);
        Ui.Button(game.panelLevelCompletedButtons.transform, "Next", game.OnNextLevelClicked);
        Ui.Button(game.panelLevelCompletedButtons.transform, "Restart", game.OnRestartClicked);
        Ui.Button(game.panelLevelCompletedButtons.transform, "Quit", game.OnQuitClicked);

        game.panelGameCompleted = Ui.Obj("GameCompletedPanel", canvas, false);
        Ui.Localized(game.panelGameCompleted.transform, "Text", LANG.Key.DRIVING_SCHOOL_PASSED);
        Ui.Button(game.panelGameCompleted.transform, "Quit", game.OnQuitClicked);

        game.panelLevelFailed = Ui.Obj("LevelFailedPanel", canvas, false);
        game.panelLevelFailed.AddComponent<CanvasGroup>();
        game.panelLevelFailed.AddComponent<Fader>();
        Ui.Localized(game.panelLevelFailed.transform, "Text", LANG.Key.LEVEL_FAILED);
        game.lblLevelFailedDetails = Ui.Label(game.panelLevelFailed.transform, "Details");
        game.lblLevelFailedXp = Ui.Label(game.panelLevelFailed.transform, "XP");
        game.panelLevelFailedButtons = Ui.Obj("Buttons", game.panelLevelFailed.transform);
        Ui.Button(game.panelLevelFailedButtons.transform, "Restart", game.OnRestartClicked);
        Ui.Button(game.panelLevelFailedButtons.transform, "Quit", game.OnQuitClicked);

        game.FuelGauge = Ui.Obj("FuelGauge", canvas);
        Ui.Image(game.FuelGauge.transform, "Level");
        game.btnExitVehicle = Ui.Button(canvas, "ExitVehicle");
        // The walking controls sit on TPSCanvas, a root object apart from Canvas, so their paths
        // start with "TPSCanvas".
        game.canvasTPS = Ui.Obj("TPSCanvas");
        Ui.Add<UltimateJoystick>("LeftJoystick", game.canvasTPS.transform).joystickName = "LeftJoystick";
        Ui.Add<InputTouchpad>("Touchpad", game.canvasTPS.transform);
        // EnterVehicle is made with a null handler; only the reference is stored on the game.
        game.btnEnterVehicle = Ui.Button(game.canvasTPS.transform, "EnterVehicle", null, false);
        Ui.Image(Ui.Obj("GascanFuel", game.canvasTPS.transform).transform, "Level");

        game.uiMiniMap = Ui.Obj("MiniMap", canvas);
        Ui.Add<HighwayMinimapSettings>("MinimapCamera").gameObject.AddComponent<Camera>();
        Ui.Add<PlayerIndicator>("PlayerIndicator");
        Ui.Add<TargetIndicator>("TargetIndicator");

        // Each prefab is made by Engine.CreatePrefab with a builder, Car or Character, that fills
        // the prefab's object.
        game.playerPrefabs = new GameObject[VehicleCount];
        for (int i = 0; i < VehicleCount; i++)
        {
            game.playerPrefabs[i] = Engine.CreatePrefab("Car" + i, Car);
        }
        // Two character prefabs: Mark at index 0 and Abby at index 1.
        game.characterPrefabs = new[] { Engine.CreatePrefab("Mark", Character), Engine.CreatePrefab("Abby", Character) };
        return game;
    }

    static void Pedal(Transform parent, string name, UIInputControl.Type type)
    {
        // Each pedal is a UIInputControl child whose type says which input it drives.
        Ui.Add<UIInputControl>(name, parent).type = type;
    }

    // The player's car: the RCC stand-in with the game's own driving scripts.
    static void Car(GameObject car)
    {
        car.tag = PlayerController.TAG;
        BoxCollider box = car.AddComponent<BoxCollider>();
        // A 2 m wide, 1.5 m high, 4 m long box, the same size as the traffic cars' boxes.
        box.size = new Vector3(2, 1.5f, 4);
        car.AddComponent<Rigidbody>();
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<RCC_EnterExitCar>();
        Transform chassis = Ui.Obj("Chassis", car.transform).transform;
        // The blinker renderers sit under a Chassis child, named BlinkerLeftB and BlinkerRightB.
        Ui.Add<MeshRenderer>("BlinkerLeftB", chassis);
        Ui.Add<MeshRenderer>("BlinkerRightB", chassis);
        car.AddComponent<IndicatorController>();
        car.AddComponent<PlayerController>();
        car.AddComponent<SpeedLimitDetector>();
        car.AddComponent<IntersectionDetector>();
        // 1 << 8 is 256, a mask of only layer 8, the layer the traffic car builders put their cars
        // on.
        car.AddComponent<OvertakeChecker>().layermask = 1 << TrafficLayer;
        car.AddComponent<BlinkerAutoTurnOff>();
        car.AddComponent<MPVehicleController>();
    }

    public const int TrafficLayer = 8;

    // A walking character of free drive, carrying the gas can.
    static void Character(GameObject character)
    {
        character.tag = "Character";
        // A 0.6 by 1.8 by 0.6 m box as the walking body.
        character.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.8f, 0.6f);
        character.AddComponent<Rigidbody>();
        character.AddComponent<Animator>();
        character.AddComponent<PlayerMove>();
        RCC_EnterExitPlayer enterExit = character.AddComponent<RCC_EnterExitPlayer>();
        // The loader gets the same RCC_EnterExitPlayer that was just added to this character.
        character.AddComponent<CharacterLoader>().characterEnterExit = enterExit;
        GasCanController gasCan = character.AddComponent<GasCanController>();
        // The gas can is a child of the character, so it moves with it.
        gasCan.gascan = Ui.Obj("Gascan", character.transform).transform;
    }
}
