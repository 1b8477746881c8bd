/*
 * Shows and buys one upgrade type for the current vehicle. Awake finds the child widgets named
 * "Level", "Upgrade" and "Level/Name". Refresh must run first with a vehicle id, because it loads
 * the saved level, sets the bar, and prices the next level. A click deducts the money, stores the
 * new level, and refreshes again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItem : MonoBehaviour {
  public enum Upgrade {
    POWER,
    SPEED,
    BRAKE
  }

  public Upgrade type;
  public static int LEVEL_MAX = 5;
  public static int LEVEL_MIN = 1;
  public static int LEVEL_COST = 1000;

  [HideInInspector]
  public Scrollbar level;

  [HideInInspector]
  public Button btnUpgrade;

  [HideInInspector]
  public Text levelName;

  private string vehicleId;
  private int currentLevel;
  private int nextLevelCost;

  private void Awake() {
    this.level = this.transform.Find("Level").GetComponent<Scrollbar>();

    this.btnUpgrade = this.transform.Find("Upgrade").GetComponent<Button>();
    this.btnUpgrade.onClick.AddListener(() => { this.OnUpgradeClicked(); });

    this.levelName = this.transform.Find("Level/Name").GetComponent<Text>();
    this.levelName.text = this.type.ToString();
  }

  private void OnUpgradeClicked() {
    // A cost of -1 from Refresh marks the maximum level.
    if(this.nextLevelCost < 0) {
      UIMessage.Show("All upgrades done!");
      return;
    }

    var currentMoney = PrefsHelper.GetMoney();
    if(currentMoney < this.nextLevelCost) {
      UIMessage.Show("No money for upgrade!");
      return;
    }

    PrefsHelper.DeductMoney(this.nextLevelCost);

    // Money is deducted before the level is written. Both go through PrefsHelper, which saves each
    // change at once.
    this.SetLevel(this.currentLevel + 1);

    var selectMenu = FindObjectOfType<VehicleSelectMenu>();
    selectMenu.UpdateMoney();

    this.Refresh(this.vehicleId);
  }

  public void Refresh(string vehicleId) {
    this.vehicleId = vehicleId;
    this.currentLevel = GetLevel();
    // Bar fill is level / LEVEL_MAX, so level 2 shows 0.4.
    var percentage = (float)this.currentLevel / LEVEL_MAX;
    // The next level's number times LEVEL_COST gives the price: level 2 prices level 3 at 3000. At
    // LEVEL_MAX the price is -1 and the button is hidden.
    this.nextLevelCost = (this.currentLevel == LEVEL_MAX) ? -1 : (this.currentLevel + 1)  * LEVEL_COST;
    this.level.size = percentage;

    if(this.nextLevelCost < 0) {
      this.btnUpgrade.gameObject.SetActive(false);
    } else {
      this.btnUpgrade.gameObject.SetActive(true);
      this.btnUpgrade.GetComponentInChildren<Text>().text = "$" + this.nextLevelCost;
    }
  }

  private int GetLevel() {
    // Level keys look like "upgrade_v:car1:t:POWER". A missing key reads as LEVEL_MIN, which is 1.
    return PrefsHelper.GetInt("upgrade_v:" + this.vehicleId + ":t:" + this.type.ToString(), LEVEL_MIN);
  }

  private void SetLevel(int value) {
    PrefsHelper.SetInt("upgrade_v:" + this.vehicleId + ":t:" + this.type.ToString(), value);
  }

  /// <summary>
  /// Static form of the lookup, so other code can read a vehicle's level without an UpgradeItem
  /// instance.
  /// </summary>
  static public int GetLevel(Upgrade type, string vehicleId) {
    return PrefsHelper.GetInt("upgrade_v:" + vehicleId + ":t:" + type.ToString(), LEVEL_MIN);
  }
}
