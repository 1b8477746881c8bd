/*
 * Shows the upgrade panel only for unlocked items picked in the rotator, and refreshes every
 * UpgradeItem in the scene with the selected item's id.
 */
using UnityEngine;

public class UpgradesController : MonoBehaviour {
  public UnlockableItemsRotator rotator;
  public GameObject upgradePanel;

  [HideInInspector]
  public UpgradeItem[] upgradeItems;

  private void Awake() {
    this.rotator.OnItemSelected += OnUnlockableItemSelected;
    // Collects upgrade items once in Awake, so items created later are not refreshed.
    this.upgradeItems = FindObjectsOfType<UpgradeItem>();
  }

  public void OnUnlockableItemSelected(int index, UnlockableItem item) {
    if(!item.isUnlocked) {
      this.upgradePanel.SetActive(false);
      return;
    }

    this.upgradePanel.SetActive(true);

    foreach(var upgradeItem in this.upgradeItems) {
      upgradeItem.Refresh(item.id);
    }
  }
}
