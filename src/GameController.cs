/*
 * Runs one driving session from scene start to exit. Awake hides the cameras and UI that do not
 * belong to the current game mode. Start applies the saved steering and transmission choices to
 * RCC_Settings, then additively loads a map scene and a level scene. When the level scene finishes
 * loading, InitGame spawns the chosen vehicle at the "Start" object and wires up the pieces each
 * mode needs. LevelCompleted and LevelFailed stop the car, show result panels and add XP to a
 * total kept in prefs. The click handlers pause, resume or reload scenes, and the static
 * selections and GAME_MODE on other classes act as shared state throughout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	[Header("Dialogs")]
	public GameObject panelStart;
	public GameObject panelStartButtons;
	public GameObject panelPaused;
	public GameObject panelPausedButtons;
	public GameObject panelLevelCompleted;
	public GameObject panelLevelCompletedButtons;
	public GameObject panelGameCompleted;
	[Header("Vehicle steering")]
	public GameObject panelManualTransmission;
	public GameObject panelAutoTransmission;
	public GameObject panelSteeringArrows;
	public GameObject panelSteeringJoystick;
	public GameObject panelLevelFailed;
	public Text lblLevelFailedDetails;
	public Text lblLevelFailedXp;
	public GameObject panelLevelFailedButtons;

	public Text speedLimit;
	public Text lblXP;
	public Text completedXP;

	public LevelStars completedStars;


	public RCC_Camera rccCamera;


	[Header("Character activated in free mode")]
	public GameObject[] characterPrefabs;
	public SmoothCamera tpsCamera;
	public GameObject canvasTPS;
	public GameObject FuelGauge;


	public Button btnEnterVehicle;
	public Button btnExitVehicle;
	public GameObject uiMiniMap;

	/// <summary>
	/// Assigned only in free ride, to the spawned on-foot character.
	/// </summary>
	private Transform character;


	[Header("Vehicles")]
	public GameObject[] playerPrefabs;

	[HideInInspector]
	public RCC_CarControllerV3 rcc;
	[HideInInspector]
	public ScoreController score;

	/// <summary>
	/// Lets LevelFailed run once per session, so repeated triggers neither reshow the panel nor add
	/// XP again; Start clears it.
	/// </summary>
	private bool levelFailed;
	/// <summary>
	/// When set, Awake forces free-ride mode whatever the menu selected.
	/// </summary>
	public bool testIsFreeRide;

	private int sceneToLoad;


	/// <summary>
	/// Any negative value keeps the menu's selection; 0 or more overrides the map, level and
	/// vehicle index used in Start and InitGame.
	/// </summary>
	public int testMapIndex = -1;
	public int testLevelIndex = -1;
	public int testPlayerIndex = -1;


	void Awake() {

		// The override has to come before the mode checks below, because Awake runs before any
		// Start. Multiplayer matches neither branch, so all of these objects stay active in that
		// mode.
		if (testIsFreeRide) {
			MainMenuController.GAME_MODE = MainMenuController.GameMode.FREE_RIDE;
		}

		if(MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE) {
			rccCamera.gameObject.SetActive(false);
			lblXP.gameObject.SetActive(false);
		} else if(MainMenuController.GAME_MODE == MainMenuController.GameMode.CAREER) {
			tpsCamera.gameObject.SetActive(false);
			btnExitVehicle.gameObject.SetActive(false);
			canvasTPS.gameObject.SetActive(false);
			FuelGauge.SetActive(false);
		}

	}
		
	// Use this for initialization
	void Start () {

		// Time scale is global and survives scene loads, and Pause sets it to 0, so it is reset
		// here when a session begins.
		Time.timeScale = 1;
		AudioListener.pause = SoundSettings.IsSoundOff();
		// The loading overlay stays up until OnGameEnterCallback closes it.
		UILoading.Show("loading...");

		levelFailed = false;
		score = GetComponent<ScoreController>();

		// Writing the test overrides back into the static selectors means later reads, such as the
		// level scene name and saved progress, see the same indices.
		MapSelector.SELECTED_MAP = testMapIndex >= 0 ? testMapIndex : MapSelector.SELECTED_MAP;
		LevelSelector.SELECTED_LEVEL_INDEX = testLevelIndex >= 0 ? testLevelIndex : LevelSelector.SELECTED_LEVEL_INDEX;

		// steering type
		switch(Settings.GetSteeringType()) {
		case Settings.Steering.TILTING:
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useJoystickForSteering = false;
			panelSteeringArrows.SetActive(false);
			panelSteeringJoystick.SetActive(false);
			break;
		case Settings.Steering.STEERING_WHEEL: 
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			RCC_Settings.Instance.useJoystickForSteering = false;
			panelSteeringArrows.SetActive(false);
			panelSteeringJoystick.SetActive(false);
			break;
		case Settings.Steering.ARROWS:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useJoystickForSteering = false;
			panelSteeringArrows.SetActive(true);
			panelSteeringJoystick.SetActive(false);
			break;
		case Settings.Steering.JOYSTICK:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			RCC_Settings.Instance.useJoystickForSteering = true;
			panelSteeringArrows.SetActive(false);
			panelSteeringJoystick.SetActive(true);
			break;
		default:
			break;
		}

		// transmission type
		switch(Settings.GetTransmissionType()) {
		case Settings.Transmission.AUTOMATIC:
			panelManualTransmission.SetActive(false);
			panelAutoTransmission.SetActive(true);
			RCC_Settings.Instance.useAutomaticGear = true;
			break;
		case Settings.Transmission.MANUAL:
			panelManualTransmission.SetActive(true);
			panelAutoTransmission.SetActive(false);
			RCC_Settings.Instance.useAutomaticGear = false;
			break;
		default:
			break;
		}

		// load scenes
		string levelPreffix = MapSelector.GetSelectedMapPreffix();
		string mapName = MapSelector.GetSelectedMapName();

		// InitGame is hooked only to the completion of the second load (the level or "empty"
		// scene), not the map scene. Career leaves the speed limit panel as it was.
		switch(MainMenuController.GAME_MODE) { 
		case MainMenuController.GameMode.CAREER:
			SceneManager.LoadSceneAsync(mapName, LoadSceneMode.Additive);
			SceneManager.LoadSceneAsync(levelPreffix + "L" + LevelSelector.SELECTED_LEVEL_INDEX, LoadSceneMode.Additive).completed += op => InitGame();
			break;
		case MainMenuController.GameMode.MULTIPLAYER:
			speedLimit.transform.parent.gameObject.SetActive(true);
			SceneManager.LoadSceneAsync(mapName, LoadSceneMode.Additive);
			SceneManager.LoadSceneAsync(levelPreffix + "empty", LoadSceneMode.Additive).completed += op => InitGame();
			break;
		case MainMenuController.GameMode.FREE_RIDE:
			speedLimit.transform.parent.gameObject.SetActive(false);
			SceneManager.LoadSceneAsync(mapName, LoadSceneMode.Additive);
			SceneManager.LoadSceneAsync(levelPreffix + "empty", LoadSceneMode.Additive).completed += op => InitGame();
			break;
		}



		RCC_Settings.instance.dontUseAnyParticleEffects = false;

		// binding sfx to RCC camera
		GetComponent<UIController>().sfx.transform.parent = rccCamera.transform;
	}

	public void InitGame () {
		// The loaded level scene must contain an object named "Start", since its transform is used
		// without a null check.
		GameObject playerStart = GameObject.Find("Start");

		if (testPlayerIndex >= 0) {
			VehicleSelection.SELECTED_VEHICLE_INDEX = testPlayerIndex;
		}
			
		// VehicleSelection.SELECTED_VEHICLE_INDEX must be a valid index into playerPrefabs.
		Transform player = Instantiate(playerPrefabs[VehicleSelection.SELECTED_VEHICLE_INDEX].transform);
		rcc = player.GetComponent<RCC_CarControllerV3>();
		rccCamera.playerCar = player;

		// Changes the scene's Start object itself so its height becomes 1, then copies that pose
		// to the car.
		playerStart.transform.position = new Vector3(playerStart.transform.position.x, 1, playerStart.transform.position.z);

		player.position = playerStart.transform.position;
		player.rotation = playerStart.transform.rotation;

		// Career strips the minimap objects and the enter/exit component, so the player cannot
		// leave the car.
		if(MainMenuController.GAME_MODE == MainMenuController.GameMode.CAREER) {
			// destroyng minimap from Looping&Hills
			GameObject minimapImage= GameObject.Find("MinimapImage");
			if(minimapImage != null) {
				Destroy(minimapImage.gameObject);
			}
			GameObject minimapScripts = GameObject.Find("Minimap");
			if(minimapScripts != null) {
				Destroy(minimapScripts);
			}
			if(uiMiniMap != null) {
				Destroy(uiMiniMap);
			}

			// remove RCC enter-exit player
			Destroy(rcc.GetComponent<RCC_EnterExitCar>());

		} else if(MainMenuController.GAME_MODE == MainMenuController.GameMode.MULTIPLAYER) {
			// Multiplayer setup runs only if an MPGameController is on this object.
			MPGameController controller = GetComponent<MPGameController>();
			if(controller != null) {
				controller.SetupMultiplayerGame(player);
			}


			// remove RCC enter-exit player
			Destroy(rcc.GetComponent<RCC_EnterExitCar>());

		} else if(MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE) {
			
			// Free ride relies on the vehicle prefab having RCC_EnterExitCar, and on
			// characterPrefabs holding the selected character id.
			RCC_EnterExitCar enter_exit_car = rcc.GetComponent<RCC_EnterExitCar>();
			enter_exit_car.btnExitVehicle= btnExitVehicle;
			enter_exit_car.carCamera = rccCamera.gameObject;

			Transform exitPosition = enter_exit_car.getOutPosition;

			character = Instantiate(characterPrefabs[MainMenuController.SELECTED_CHARACTER_ID]).GetComponent<Transform>();

			// The character appears at ground height 0 beside the car's get-out point, so the
			// session starts on foot.
			character.position = new Vector3(exitPosition.position.x, 0, exitPosition.position.z);

			tpsCamera.target = character.transform;

			// indicating current player
			PlayerIndicator plInd = FindObjectOfType<PlayerIndicator>();
			plInd.player = character;


			// setting player/car links to each other + UI
			RCC_EnterExitPlayer player_enter_exit= character.GetComponent<RCC_EnterExitPlayer>();


			player_enter_exit.cameraTPS = tpsCamera;
			player_enter_exit.canvasTPS = canvasTPS;
			player_enter_exit.btnEnterVehicle = btnEnterVehicle;
			player_enter_exit.canvasVehicleJoystick = panelSteeringJoystick;
			player_enter_exit.rccCamera = rccCamera.gameObject;

			// disable joystick because it will appear after first entering car
			player_enter_exit.canvasVehicleJoystick.SetActive(false);

			// adding fuel
			rcc.gameObject.AddComponent<FuelController>();
			btnExitVehicle.gameObject.SetActive(true);
			// The RCC camera is turned off because the player starts on foot and follows the
			// third-person camera.
			rccCamera.gameObject.SetActive(false);
			
		}

		// if player chosed Arrows steering option,
		// we don't need automatic left/right blinker turn off
		if(Settings.GetSteeringType() == Settings.Steering.ARROWS) {
			// With arrow steering, BlinkerAutoTurnOff is removed from the player car, so the
			// indicators stay on until turned off.
			Destroy(player.GetComponent<BlinkerAutoTurnOff>());
		}

		// Audio stays muted during the native step; OnGameEnterCallback restores it from the sound
		// settings.
		AudioListener.pause = true;
		

		if(MainMenuController.GAME_MODE == MainMenuController.GameMode.MULTIPLAYER) {
			OnGameEnterCallback();
		} else {
			
			if(RemoveAdsShopItem.AreAdsRemoved()) {
				OnGameEnterCallback();
			} else {
				UILoading.Show("loading...");
				// The start panel appears only when NativeHandler invokes the callback.
				// Multiplayer and ad-free sessions skip this step.
				NativeHandler.OnGameEnter(OnGameEnterCallback);
			}
		}

	}

	public void OnGameEnterCallback() {
		AudioListener.pause = SoundSettings.IsSoundOff();
		UILoading.Close();
		panelStart.SetActive(true);
		panelStartButtons.SetActive(true);
	}

	void Update() {
		// score is assigned in Start, which Unity runs before the first Update.
		lblXP.text = "XP: " + score.xp;
	}

	public void LevelCompleted() {
		Log.i("level completed");
		rcc.brakeInput = 1f;
		rcc.canControl = false;
		score.enabled = false;
		// Each violation costs one of three stars, clamped to 0..3: 1 violation gives 2 stars, 5
		// violations give 0.
		int starsForCompletedLevel = Mathf.Clamp(3-score.violationCount, 0, 3);
		int earnedXp = GetComponent<ScoreController>().xp;

		Log.i("stars=" + starsForCompletedLevel + ", xp=" + earnedXp);
		completedXP.text = Localizator.Instance().GetString(LANG.Key.EARNED_XP) + ": " + earnedXp;
		completedStars.SetStars(starsForCompletedLevel);

		// A negative XP result turns completion into a failure. The completed panel is never
		// shown, and the negative XP is still added by LevelFailed.
		if(earnedXp < 0) {
			LevelFailed(Localizator.Instance().GetString(LANG.Key.TOO_MANY_MISTAKES), earnedXp);
		} else {

			// Progress is saved only on this path: stars, the passed flag, and unlocking the next
			// index.
			AddXP(earnedXp);

			// save 
			LevelPrefsHelper.SetLevelStars(MapSelector.SELECTED_MAP, 
				LevelSelector.SELECTED_LEVEL_INDEX, 
				starsForCompletedLevel);
			LevelPrefsHelper.SetLevelPassed(MapSelector.SELECTED_MAP, LevelSelector.SELECTED_LEVEL_INDEX);
			
			LevelPrefsHelper.UnlockLevel(MapSelector.SELECTED_MAP, LevelSelector.SELECTED_LEVEL_INDEX + 1);
			LevelPrefsHelper.Save();
			Log.i("Unlocking: " + (LevelSelector.SELECTED_LEVEL_INDEX+1));


			// With LEVELS_COUNT of 10 for the map, indices 0 to 8 show the level completed panel
			// and index 9 shows the game completed panel.
			if(LevelSelector.SELECTED_LEVEL_INDEX < MapSelector.LEVELS_COUNT[MapSelector.SELECTED_MAP]-1) {
				panelLevelCompleted.SetActive(true);
				// The buttons are hidden and then shown again by OnGameBreakCallback within the
				// same call.
				panelLevelCompletedButtons.SetActive(false);

				OnGameBreakCallback();
			} else {
				// last level in map completed
				panelGameCompleted.SetActive(true);
			}
		}

	}

	/// <summary>
	/// XP is added to the saved total in every mode, including free ride, where only its label is
	/// hidden.
	/// </summary>
	public void LevelFailed(string reason, int xp) {
		if(levelFailed) return;

		rcc.brakeInput = 1f;
		rcc.canControl = false;
		score.enabled = false;

		panelLevelFailed.SetActive(true);

		lblLevelFailedDetails.text = reason;
		lblLevelFailedXp.text = "" + xp + " XP";
		lblLevelFailedXp.gameObject.SetActive(MainMenuController.GAME_MODE != MainMenuController.GameMode.FREE_RIDE);

		panelLevelFailedButtons.SetActive(false);

		AddXP(xp);

		levelFailed = true;

		OnGameBreakCallback();
	}

	/// <summary>
	/// Reveals the button rows of both result panels at once.
	/// </summary>
	public void OnGameBreakCallback() {
		panelLevelCompletedButtons.SetActive(true);
		panelLevelFailedButtons.SetActive(true);
	}

	public void OnPauseClicked() {
		panelPaused.SetActive(true);
		Pause();
	}

	public void OnQuitClicked() {
		// Time is restored first because quitting is reachable from the paused state, where the
		// time scale is 0.
		Time.timeScale = 1;
		AudioListener.pause = true;
		if(RemoveAdsShopItem.AreAdsRemoved()) {
			OnGameExitCallback();
		} else {
			UILoading.Show("loading...");
			NativeHandler.OnGameExit(OnGameExitCallback);
		}
	}

	public void OnGameExitCallback() {
		Time.timeScale = 1;
		AudioListener.pause = SoundSettings.IsSoundOff();
		UILoading.Show("loading...");
		// A Single-mode load replaces the game scene together with its additive map and level
		// scenes.
		SceneManager.LoadSceneAsync("main");
	}

	public void OnResumeClicked() {
		Resume();
		panelPaused.SetActive(false);
		panelStart.SetActive(false);
	}

	public void OnRestartClicked() {
		Time.timeScale = 1;
		UILoading.Show("loading...");
		// Reloading the active scene discards the additive scenes, and Start then loads them again
		// with the current selections.
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
	}

	public void OnRemoveAdsClicked() {
		Time.timeScale = 1;
		// A static flag set just before returning to the main scene.
		Purchaser.REQUEST_DIALOG = true;
		UILoading.Show("loading...");
		SceneManager.LoadSceneAsync("main");
	}

	public void OnNextLevelClicked() {
		Time.timeScale = 1;
		// Start builds the next level's scene name from the incremented index after the reload.
		// This handler is reachable from the level completed panel, shown only when a next level
		// exists.
		LevelSelector.SELECTED_LEVEL_INDEX = LevelSelector.SELECTED_LEVEL_INDEX + 1;
		UILoading.Show("loading...");
		SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
	}

	void Pause() {
		AudioListener.pause = true;
		// A time scale of 0 stops physics and time-scaled updates until Resume or a scene-changing
		// handler sets it back to 1.
		Time.timeScale = 0;
	}

	void Resume() {
		Time.timeScale = 1;
		AudioListener.pause = SoundSettings.IsSoundOff();

	}

	public static int GetXP() {
		// The total XP lives under the "xp_level" key and defaults to 0.
		return PrefsHelper.GetInt("xp_level", 0);
	}

	public static void AddXP(int xp) {
		// A read-modify-write with no clamp, so negative awards can push the total below zero.
		PrefsHelper.SetInt("xp_level", GetXP() + xp);
	}

}
