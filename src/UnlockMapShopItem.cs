/*
 * Records map unlocks in player prefs. A purchase sets one global flag, refreshes the locks on any
 * map selector in the scene and shows a localized done message. Per-map flags use keys built from
 * the same prefix plus the map index.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockMapShopItem : ShopItem {
	public const string PREFS_MAPS_UNLOCKED = "maps_unlocked";

	public override void ApplyPurchase(Purchaser.Item item){
		UnlockMaps ();
		var selection = FindObjectOfType<MapSelector> ();
		if (selection != null) {
			selection.UpdateLocksOnMaps ();
		}

		UIMessage.Show(Localizator.Instance().GetString(LANG.Key.DONE));
	}

	public static void UnlockMaps(){
		PrefsHelper.SetBool (PREFS_MAPS_UNLOCKED, true);
	}

	public static bool AreMapsUnlocked(){
		return PrefsHelper.GetBool (PREFS_MAPS_UNLOCKED, false);
	}

	public static void UnlockMap(int mapIndex){
		// Example: index 2 gives the key "maps_unlocked_map:2", so per-map flags never collide
		// with the global key.
		PrefsHelper.SetBool (PREFS_MAPS_UNLOCKED + "_map:" + mapIndex, true);
	}

	public static bool IsMapUnlocked(int mapIndex){
		return PrefsHelper.GetBool (PREFS_MAPS_UNLOCKED + "_map:" + mapIndex, false);
	}
}
