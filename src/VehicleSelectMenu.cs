/*
 * Runs the vehicle selection screen. Start subscribes to the rotator and calls ShowCurrentItem,
 * whose event fills the cost label and the buy and next buttons. Buying compares saved money with
 * the vehicle cost, then unlocks the vehicle, deducts the cost, and re-shows the item. Next opens
 * steering settings, and closing them loads the multiplayer lobby or map selection.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class VehicleSelectMenu : MonoBehaviour {
  public UnlockableItemsRotator rotator;

  public Text lblCost;
  public GameObject panelCost;
  public GameObject panelSettings;
  public GameObject btnBuy;
  public Text lblMoney;
  public GameObject btnNext;

  private UnlockableItem selectedVehicle;

  // Use this for initialization
  void Start () {
    // Applies the saved sound setting by pausing or resuming all audio globally.
    AudioListener.pause = SoundSettings.IsSoundOff();

    // Subscribing before ShowCurrentItem lets the first selection reach UpdateUI.
    this.rotator.OnItemSelected += OnUnlockableItemSelected;
    this.rotator.ShowCurrentItem();

    this.btnBuy.SetActive(false);

    this.btnNext.GetComponent<Button>().onClick.AddListener(() => {
      this.OnSettingsOpen();
    });
  }

  public void OnUnlockableItemSelected(int index, UnlockableItem item) {
    this.selectedVehicle = item;
    this.UpdateUI("XP " + this.selectedVehicle.cost, this.selectedVehicle.isUnlocked);
  }

  public void OnPurchaseClicked() {
    var money = PrefsHelper.GetMoney();
    // The purchase check reads saved money, while the label from UpdateUI shows
    // GameController.GetXP().
    if(money < this.selectedVehicle.cost) {
        UIMessage.Show(Localizator.Instance().GetString(LANG.Key.PLAY_SOME_MORE_TO_GAIN_XP));
        return;
    }

    this.selectedVehicle.Unlock();
    PrefsHelper.DeductMoney(this.selectedVehicle.cost);
    UIMessage.Show("Item unlocked!");
    this.UpdateMoney();

    // Showing the item again re-runs its Init and fires the event, so the buy and next buttons
    // update for the now unlocked vehicle.
    this.rotator.ShowCurrentItem();
  }

  public void OnNextClicked() {
    UILoading.Show("loading...");
    // An accepted invitation sends the player to "mp_lobby" instead of "map_select".
    if(MainMenuController.INVITATION_ACCEPTED) {
      LoadLevel("mp_lobby");
    } else {
      LoadLevel("map_select");
    }
  }

  public void OnPreviousClicked() {
    UILoading.Show("loading...");
    LoadLevel("main");
  }

  public void OnSettingsOpen() {
    this.panelSettings.SetActive(true);
    this.panelSettings.GetComponent<UISteeringOption>().Init();
  }

  public void OnSettingsClosed() {
    this.OnNextClicked();
  }

  private void LoadLevel(string scene) {
    SceneManager.LoadSceneAsync(scene);
  }

  public void OnPurchaseDialogCloseClicked() {
    // Unlocked vehicles show "-" in the cost label. Locked ones show "XP " followed by the cost.
    this.UpdateUI(this.selectedVehicle.isUnlocked ? "-": "XP " + this.selectedVehicle.cost, this.selectedVehicle.isUnlocked);
  }

  private void UpdateUI(string currentVehicleCost, bool vehicleUnlocked) {
    this.lblCost.text =  currentVehicleCost;
    this.panelCost.SetActive(!vehicleUnlocked);
    this.btnBuy.SetActive(!vehicleUnlocked);
    // Next and buy are mutually exclusive: only an unlocked vehicle can proceed.
    this.btnNext.SetActive(vehicleUnlocked);
    this.lblMoney.text = "XP: " + GameController.GetXP();
  }

  public void UpdateMoney() {
    // Shows saved money without the "XP: " prefix that UpdateUI uses, and plays the cash-in sound
    // from the scene's SoundEffects.
    this.lblMoney.text = "" + PrefsHelper.GetMoney();

    var soundEffects = FindObjectOfType<SoundEffects>();
    soundEffects.Play(soundEffects.cashIn);
  }

  public void OnMoreGamesClicked() {
    Application.OpenURL(WebConfigurator.Instance.MoreGamesStoreUrl);

  }

  void Update() {
    // Escape returns to the main scene through the same path as the back button.
    if(Input.GetKeyDown(KeyCode.Escape)) {
      OnPreviousClicked();
    }
  }
}
