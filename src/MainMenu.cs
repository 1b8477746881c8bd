/*
 * Drives the main menu. Start resets the time scale, wires the character buttons, and starts menu
 * music when the saved setting allows it. Escape closes the topmost open panel or begins exiting.
 * Each game mode stores its choice in static fields on MainMenuController before loading the
 * vehicle_select scene asynchronously behind a loading label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
  /// <summary>
  /// Used as the default for the music setting when the player has never saved one.
  /// </summary>
  public static bool IS_MUSIC_ON = false;

  public GameObject reviewPanel;
  public GameObject settings;
  public GiftsPanel giftsPanel;
  public GameObject moreGamesBubble;

  public GameObject exitPanel;

  public GameObject shopPanel;

  public GameObject updatePanel;

  public GameObject startPanel;

  public GameObject characterSelectionPanel;

  public Button characterMark;
  public Button characterAbby;
  public Button panelCharacterSelectionClose;

  MusicController musicPlayer;

  // Use this for initialization
  void Start() {
    // Restores normal time in case a previous scene left the game paused or slowed.
    Time.timeScale = 1;

    this.exitPanel.gameObject.SetActive(false);

    // Quitting is deferred to this callback when an interstitial is shown on exit.
    InterstitialAd.Instance.onInterstitialClosed = OnInterstitialClosed;

    // Gives the more-games bubble roughly a 50% chance to appear: Range(0, 100) returns 0 through
    // 99, and values 0 through 49 show it.
    var isMoreGamesOn = (UnityEngine.Random.Range(0, 100) < 50);
    this.moreGamesBubble.SetActive(isMoreGamesOn);

    // Character ids are fixed by button: 0 for characterMark and 1 for characterAbby.
    this.characterMark.onClick.AddListener(() => { this.OnCharacterSelected(0); });
    this.characterAbby.onClick.AddListener(() => { this.OnCharacterSelected(1); });
    this.panelCharacterSelectionClose.onClick.AddListener(() => { 
      this.characterSelectionPanel.SetActive(false); 
    });
    this.characterSelectionPanel.SetActive(false);

    this.musicPlayer = FindObjectOfType<MusicController>();
    // Music plays only if the saved music flag is on, or, when no value is saved yet, if
    // IS_MUSIC_ON is true.
    if(PrefsHelper.GetBool(PrefsHelper.PREFS_MUSIC, IS_MUSIC_ON)) {
      this.musicPlayer.PlayMenuMusic();
    }
  }

  // Update is called once per frame
  void Update () {
    // Escape checks the panels in a fixed order and closes only the first open one it finds. The
    // exit flow starts only when every checked panel is closed.
    if(Input.GetKeyDown(KeyCode.Escape)) {
      if(this.settings.activeSelf) {
        this.OnSettingsCloseClicked();
      
      } else if(this.shopPanel != null && this.shopPanel.activeSelf) {
        this.shopPanel.SetActive(false);

      } else if(this.updatePanel != null && this.updatePanel.activeSelf) {
        this.updatePanel.SetActive(false);

      } else if(this.reviewPanel != null && this.reviewPanel.activeSelf) {
        this.reviewPanel.SetActive(false);

      } else if(this.characterSelectionPanel != null && this.characterSelectionPanel.activeSelf) {
        this.characterSelectionPanel.SetActive(false);

      } else if(this.startPanel != null && this.startPanel.activeSelf) {
        this.startPanel.SetActive(false);

      } else if(this.exitPanel.gameObject.activeSelf) {
        this.exitPanel.gameObject.SetActive(false);
      
      } else {
        this.OnExitClicked();
      }
    }
  }

  public void OnPlayClicked() {
    this.startPanel.SetActive(true);
  }

  public void OnCareerClicked() {
    UILoading.Show("loading...");
    MainMenuController.GAME_MODE = MainMenuController.GameMode.CAREER;
    SceneManager.LoadSceneAsync("vehicle_select");
  }

  public void OnFreeDriveClicked() {
    this.characterSelectionPanel.SetActive(true);
  }

  public void OnMultiplayerClicked() {
    UILoading.Show("loading...");
    MainMenuController.GAME_MODE = MainMenuController.GameMode.MULTIPLAYER;
    SceneManager.LoadSceneAsync("vehicle_select");
  }

  public void OnStartCloseClicked() {
    this.startPanel.SetActive(false);
  }

  public void OnWebClicked() {
    Application.OpenURL("http://ixmelix.com?app=com.ixmelix.drivingschool3d");
  }

  public void OnMoreGamesClicked() {
    this.moreGamesBubble.SetActive(false);
    Application.OpenURL(WebConfigurator.Instance.MoreGamesStoreUrl);
  }

  public void OnSettingsClicked() {
    if(this.settings != null) {
      this.settings.SetActive(true);
      // Moves the settings CanvasGroup alpha one step toward 0, by a fraction of Time.deltaTime *
      // 1.1. This runs once per click, not per frame.
      var alpha = this.settings.GetComponent<CanvasGroup>().alpha;
      this.settings.GetComponent<CanvasGroup>().alpha = Mathf.Lerp(alpha, 0, Time.deltaTime * 1.1f);
    }
  }

  public void OnSettingsCloseClicked() {
    this.settings.SetActive(false);
  }

  /// <summary>
  /// When ads are removed, the app quits at once. Otherwise a ready interstitial is shown and
  /// OnInterstitialClosed quits after it closes, and if no ad is ready the app quits directly.
  /// </summary>
  public void OnExitClicked() {
    if(RemoveAdsShopItem.AreAdsRemoved()) {
      Application.Quit();

    } else {
      if(InterstitialAd.Instance.IsReady()) {
        InterstitialAd.Instance.ShowAd();

      } else {
        Application.Quit();
      }
    }
  }

  /// <summary>
  /// Stores the chosen character id and sets free ride mode before loading vehicle selection.
  /// </summary>
  public void OnCharacterSelected(int id) {
    MainMenuController.SELECTED_CHARACTER_ID = id;
    this.characterSelectionPanel.SetActive(false);
    UILoading.Show("loading...");
    MainMenuController.GAME_MODE = MainMenuController.GameMode.FREE_RIDE;
    SceneManager.LoadSceneAsync("vehicle_select");
  }

  public void OnGiftsClicked() {
    this.giftsPanel.Show();
  }

  /// <summary>
  /// Shows the gift message and asks the MainMenuController on the same object to refresh its UI.
  /// </summary>
  public void GiftConsumed(string message) {
    UIMessage.Show(message);
    this.GetComponent<MainMenuController>().UpdateUI();
  }

  public void OnInterstitialClosed() {
    Application.Quit();
  }
}
