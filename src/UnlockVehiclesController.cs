/*
 * At start, hides the vehicle unlock button and disables its purchaser when all vehicles are
 * already unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockVehiclesController : MonoBehaviour {
	public Button unlockButton;

	void Start(){
		if (UnlockVehiclesShopItem.AreVehiclesUnlocked ()) {
			GetComponent<Purchaser> ().enabled = false;
			unlockButton.gameObject.SetActive (false);
		}
	}
}
