/*
 * Applies the all-vehicles purchase by setting one player-prefs flag. It then redraws the
 * rotator's current item and hides the unlock button if those objects are in the scene, and shows
 * a confirmation.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockVehiclesShopItem : ShopItem {
	public const string PREFS_VEHICLES_UNLOCKED = "prefs_vehicles_unlocked";

	public override void ApplyPurchase(Purchaser.Item item){
		UnlockAllVehicles ();
		var rotator = FindObjectOfType<UnlockableItemsRotator> ();
		var controller = FindObjectOfType<UnlockVehiclesController> ();
		if (rotator != null) {
			rotator.ShowCurrentItem ();
		}
		// This is the button UnlockVehiclesController hides at start, so a purchase mid-session
		// leaves the screen as a restart would.
		if (controller != null) {
			controller.unlockButton.gameObject.SetActive (false);
		}
		UIMessage.Show ("Vehicles unlocked!");
	}

	public static void UnlockAllVehicles(){
		PrefsHelper.SetBool (PREFS_VEHICLES_UNLOCKED, true);
	}

	public static bool AreVehiclesUnlocked(){
		return PrefsHelper.GetBool (PREFS_VEHICLES_UNLOCKED, false);
	}
}
