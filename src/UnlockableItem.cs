using UnityEngine;

public class UnlockableItem : MonoBehaviour {
  public string id;
  public int cost;
  public bool isUnlocked = false;

  public void Init() {
    if(this.isUnlocked) return; /// item unlocked forever

    /// Stupid workaround because free player score blocks it immediately 
    this.isUnlocked = GameController.GetXP() > this.cost || UnlockVehiclesShopItem.AreVehiclesUnlocked();
  }

  public void Unlock() {
    PlayerPrefs.SetInt(this.id, 1);
    PlayerPrefs.Save();
    this.isUnlocked = true;
  }
}
