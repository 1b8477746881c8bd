// The shop over the billing stand-in, which answers unpaid; here the tests also hand paid purchases to the Purchaser.
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The test class is its own store listener so it can initialize purchasing with its own catalog
/// and get back a controller holding the products it passes to the game's Purchaser.
/// </summary>
public class ShopTests : IStoreListener
{
    /// <summary>
    /// This is set by OnInitialized and must already be set when the second test looks up products.
    /// </summary>
    IStoreController store;

    [Fact]
    public void ShopShowsPricesAndABuyFailsUnpaid()
    {
        Game game = new Game();
        string screen = game.Run("click Shop", "show");
        Assert.Contains("text Canvas/ShopPanel/Panel/Coins/Cost: 0.99 USD", screen);
        Assert.Contains("text Canvas/ShopPanel/Panel/RemoveAds/Description: REMOVE ADS", screen);
        string bought = game.Run("click ShopPanel/Panel/Coins", "show");
        // A buy through the shop button comes back declined, leaves no loading overlay on screen
        // and adds no money.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'coins_10000', PurchaseFailureReason: PaymentDeclined", bought);
        Assert.DoesNotContain("Canvas/Loading", bought);
        Assert.Equal(0, PrefsHelper.GetMoney());
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform", game.Run("click ShopPanel/Panel/Restore"));
        Assert.DoesNotContain("Canvas/ShopPanel", game.Run("click ShopPanel/Panel/Close", "show"));
    }

    [Fact]
    public void PaidPurchasesApplyTheirItemsAndAnUnknownProductIsRefused()
    {
        using WebBackend backend = new WebBackend();
        Game game = new Game();
        game.Run("wait 0.5");
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // The unknown id is registered too, so a Product object exists for it even though the game
        // does not recognize it.
        foreach (string id in new[] { "coins_10000", "unlock_all_maps", "unlock_all_vehicles", "remove_ads", "unknown" })
        {
            builder.AddProduct(id, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
        Purchaser purchaser = Game.Find<Purchaser>();
        foreach (string id in new[] { "coins_10000", "unlock_all_maps", "unlock_all_vehicles", "remove_ads" })
        {
            // Calling the Purchaser directly skips the store's payment flow, so each product is
            // handled as if it had been paid.
            purchaser.ProcessPurchase(new PurchaseEventArgs(store.products.WithID(id)));
        }
        Assert.Contains("text Canvas/Money: 10000", game.Show());
        Assert.True(UnlockMapShopItem.AreMapsUnlocked() && UnlockVehiclesShopItem.AreVehiclesUnlocked() && RemoveAdsShopItem.AreAdsRemoved());
        // The unrecognized product is refused with a log line, and the money from the coins
        // purchase stays at 10000.
        purchaser.ProcessPurchase(new PurchaseEventArgs(store.products.WithID("unknown")));
        Assert.Contains("ProcessPurchase: FAIL. Unrecognized product: 'unknown'", game.Output.ToString());
        Assert.Equal(10000, PrefsHelper.GetMoney());

        Assert.True(InterstitialAd.Instance.IsReady());
        Assert.Contains("quit", game.Run("click Exit"));
        // The setup delegate stores the ads-removed flag before the game starts, so quitting from
        // the pause menu reaches the main scene with no ad-break attempt logged.
        game = new Game("game", () => PrefsHelper.SetBool(RemoveAdsShopItem.PREFS_ADS_REMOVED, true));
        Assert.Contains("scenes: main", game.Run("click Pause", "click PausePanel/Buttons/Quit", "wait 0.5", "show"));
        Assert.DoesNotContain("only available on Android", game.Output.ToString());
    }

    void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions) => store = controller;
    void IStoreListener.OnInitializeFailed(InitializationFailureReason error) { }
    /// <summary>
    /// The game's Purchaser handles purchases in these tests, so this listener only reports
    /// completion.
    /// </summary>
    PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs e) => PurchaseProcessingResult.Complete;
    void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) { }
}
