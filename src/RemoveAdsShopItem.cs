/*
 * Applies the remove-ads purchase by setting one player-prefs flag and shows a localized done
 * message; the menus and the game skip their ads while the flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemoveAdsShopItem : ShopItem {
	public const string PREFS_ADS_REMOVED = "prefs_ads_removed";

	public override void ApplyPurchase(Purchaser.Item item){
		PrefsHelper.SetBool (PREFS_ADS_REMOVED, true);
		UIMessage.Show(Localizator.Instance().GetString(LANG.Key.DONE));
	}

	public static bool AreAdsRemoved(){
		return PrefsHelper.GetBool (PREFS_ADS_REMOVED, false);
	}
}
