// The "main" scene: the main menu with its panels, gifts, review, shop, ads and settings.
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes
{
    /// <summary>
    /// Builds the main menu on a Canvas with the shared services; the MainMenu and
    /// MainMenuController components share one object, and most buttons lie directly under Canvas,
    /// so a host command can address them by their bare name, such as "click Play".
    /// </summary>
    static void MainMenuScene()
    {
        Transform canvas = Ui.Obj("Canvas").transform;
        Services(canvas);

        MusicController music = Ui.Add<MusicController>("Music");
        music.menuMusic = new AudioClip("menu music");
        music.gameMusic = new AudioClip("game music");

        GameObject menuObject = Ui.Obj("MainMenu", canvas);
        MainMenu menu = menuObject.AddComponent<MainMenu>();
        MainMenuController controller = menuObject.AddComponent<MainMenuController>();
        controller.lblXP = Ui.Label(canvas, "XP");
        controller.lblMoney = Ui.Label(canvas, "Money");
        RewardedAdController rewarded = menuObject.AddComponent<RewardedAdController>();
        // A rewarded ad grants 100 money.
        rewarded.money = 100;
        rewarded.rewardedAdButton = Ui.Button(canvas, "RewardedAd");
        Ui.Label(rewarded.rewardedAdButton.transform, "Text");

        Ui.Button(canvas, "Play", menu.OnPlayClicked);
        // Finds the Play button just made, by name, and localizes its Text child.
        Ui.Localized(canvas.Find("Play"), "Text", LANG.Key.PLAY);
        Ui.Button(canvas, "Settings", menu.OnSettingsClicked);
        Ui.Button(canvas, "Gifts", menu.OnGiftsClicked);
        Button moreGames = Ui.Button(canvas, "MoreGames", menu.OnMoreGamesClicked);
        menu.moreGamesBubble = Ui.Obj("Bubble", moreGames.transform);
        Ui.Button(canvas, "Web", menu.OnWebClicked);
        Ui.Button(canvas, "Exit", menu.OnExitClicked);
        menu.exitPanel = Ui.Obj("ExitPanel", canvas, false);

        // Many panels have their own "Close" button: Start, CharacterSelection, Settings, Gifts,
        // the shop's Panel, the review dialogs, Update and the interstitial image. A bare "Close"
        // reaches only the first match, so commands should name the panel, such as
        // "StartPanel/Close".
        menu.startPanel = Ui.Obj("StartPanel", canvas, false);
        Ui.Button(menu.startPanel.transform, "Career", menu.OnCareerClicked);
        Ui.Localized(menu.startPanel.transform.Find("Career"), "Text", LANG.Key.CAREER);
        Ui.Button(menu.startPanel.transform, "Multiplayer", menu.OnMultiplayerClicked);
        Ui.Localized(menu.startPanel.transform.Find("Multiplayer"), "Text", LANG.Key.MULTIPLAYER);
        Ui.Button(menu.startPanel.transform, "FreeDrive", menu.OnFreeDriveClicked);
        Ui.Localized(menu.startPanel.transform.Find("FreeDrive"), "Text", LANG.Key.FREE_RIDE);
        Ui.Button(menu.startPanel.transform, "Close", menu.OnStartCloseClicked);

        menu.characterSelectionPanel = Ui.Obj("CharacterSelection", canvas, false);
        Ui.Localized(menu.characterSelectionPanel.transform, "Title", LANG.Key.PLAYER_SELECTION);
        // The character buttons and their Close button are created without handlers; only the
        // references are stored on the menu.
        menu.characterMark = Ui.Button(menu.characterSelectionPanel.transform, "Mark");
        menu.characterAbby = Ui.Button(menu.characterSelectionPanel.transform, "Abby");
        menu.panelCharacterSelectionClose = Ui.Button(menu.characterSelectionPanel.transform, "Close");

        menu.settings = Ui.Obj("SettingsPanel", canvas, false);
        menu.settings.AddComponent<CanvasGroup>();
        Ui.Localized(menu.settings.transform, "Title", LANG.Key.SETTINGS);
        Ui.Localized(menu.settings.transform, "Language", LANG.Key.LANGUAGE);
        LocalizationTester tester = menu.settings.AddComponent<LocalizationTester>();
        // Every language except NOT_SET gets a button named after the enum value.
        foreach (Localizator.Language language in System.Enum.GetValues(typeof(Localizator.Language)))
        {
            if (language != Localizator.Language.NOT_SET)
            {
                // A local declared inside the loop body, so each lambda passes its own language
                // number to OnChangeLocale.
                int index = (int)language;
                Ui.Button(menu.settings.transform, language.ToString(), () => tester.OnChangeLocale(index));
            }
        }
        Ui.Button(menu.settings.transform, "Close", menu.OnSettingsCloseClicked);

        GameObject gifts = Ui.Obj("GiftsPanel", canvas, false);
        menu.giftsPanel = gifts.AddComponent<GiftsPanel>();
        Ui.Localized(gifts.transform, "WatchLabel", LANG.Key.YOUTUBE_WATCH_VIDEO);
        // Watching pays 100, and subscribing pays 200.
        Ui.Button(gifts.transform, "Watch", () => menu.giftsPanel.RewardYoutube(100));
        Ui.Localized(gifts.transform, "SubscribeLabel", LANG.Key.YOUTUBE_SUBSCRIBE);
        menu.giftsPanel.btnSubscribe = Ui.Button(gifts.transform, "Subscribe", () => menu.giftsPanel.RewardYoutubeSubscription(200));
        Ui.Button(gifts.transform, "Close", menu.giftsPanel.Close);

        YoutubeRewardController youtube = Ui.Add<YoutubeRewardController>("YoutubeReward", canvas);
        youtube.youtube = Ui.Button(youtube.transform, "Youtube");

        // The helpers each return their panel's root object, which the menu stores.
        menu.reviewPanel = Review(canvas);
        menu.shopPanel = Shop(canvas);
        menu.updatePanel = Update(canvas);
        Interstitial(canvas);
        Banner(canvas);
        Ui.Add<MenuBreakCaller>("MenuBreakCaller");
    }

    // The singletons each screen carries: the web configuration, the native bridge and the overlays.
    static void Services(Transform canvas)
    {
        // Both the game scene and the main menu call this with their own canvas, so each scene
        // carries the same three services.
        Ui.Add<WebConfigurator>("WebConfigurator");
        Ui.Add<NativeHandler>("NativeHandler");
        Ui.Overlays(canvas);
    }

    static GameObject Review(Transform canvas)
    {
        // The controller and its ReviewPanel both sit under the canvas; the question, negative and
        // positive dialogs are children of the panel.
        ReviewController review = Ui.Add<ReviewController>("Review", canvas);
        review.uiReview = Ui.Obj("ReviewPanel", canvas, false);
        Transform panel = review.uiReview.transform;
        review.questionDialog = Ui.Obj("Question", panel, false);
        Ui.Localized(review.questionDialog.transform, "Text", LANG.Key.DO_YOU_LIKE_THIS_GAME);
        review.questionOk = Ui.Button(review.questionDialog.transform, "Yes");
        review.questionNok = Ui.Button(review.questionDialog.transform, "No");
        review.negativeDialog = Ui.Obj("Negative", panel, false);
        Ui.Localized(review.negativeDialog.transform, "Text", LANG.Key.TELL_US_WHAT_YOU_THINK);
        review.negativeText = Ui.Label(review.negativeDialog.transform, "ReviewText");
        review.negativeOk = Ui.Button(review.negativeDialog.transform, "Send");
        review.negativeClose = Ui.Button(review.negativeDialog.transform, "Close");
        review.positiveDialog = Ui.Obj("Positive", panel, false);
        Ui.Localized(review.positiveDialog.transform, "Text", LANG.Key.LEAVE_RATING);
        review.positiveOk = Ui.Button(review.positiveDialog.transform, "Rate");
        review.positiveClose = Ui.Button(review.positiveDialog.transform, "Close");
        return review.uiReview;
    }

    // The shop: the store's products, each on its shop item.
    static GameObject Shop(Transform canvas)
    {
        // The Shop button, the panel and the Restore button are wired here; the panel's Close
        // button is made without a handler.
        Purchaser purchaser = Ui.Add<Purchaser>("Purchaser", canvas);
        purchaser.btnIAP = Ui.Button(canvas, "Shop").gameObject;
        purchaser.ShopPanel = Ui.Obj("ShopPanel", canvas, false);
        Transform panel = Ui.Obj("Panel", purchaser.ShopPanel.transform).transform;
        Ui.Button(panel, "Close");
        Ui.Button(panel, "Restore", purchaser.RestorePurchases);
        // Only the consumable coins product carries an amount, 10000; the three unlock and ads
        // products pass 0.
        purchaser.items = new[]
        {
            Product<ShopItem>(panel, "Coins", "coins_10000", 10000, LANG.Key.UNLOCK, ProductType.Consumable),
            Product<UnlockMapShopItem>(panel, "UnlockMaps", "unlock_all_maps", 0, LANG.Key.UNLOCK_ALL_MAPS, ProductType.NonConsumable),
            Product<UnlockVehiclesShopItem>(panel, "UnlockVehicles", "unlock_all_vehicles", 0, LANG.Key.UNLOCK_ALL_VEHICLES, ProductType.NonConsumable),
            Product<RemoveAdsShopItem>(panel, "RemoveAds", "remove_ads", 0, LANG.Key.REMOVE_ADS, ProductType.NonConsumable)
        };
        return purchaser.ShopPanel;
    }

    /// <summary>
    /// Makes the shop item with its Description and Cost labels and links it to the store product
    /// id, coins, text key and product type in one Purchaser.Item.
    /// </summary>
    static Purchaser.Item Product<T>(Transform panel, string name, string id, int coins, LANG.Key description, ProductType type) where T : ShopItem
    {
        T item = Ui.Add<T>(name, panel);
        item.lblDescription = Ui.Label(item.transform, "Description");
        item.lblCost = Ui.Label(item.transform, "Cost");
        return new Purchaser.Item { productId = id, coins = coins, description = description, shopItem = item, productType = type };
    }

    static GameObject Update(Transform canvas)
    {
        // The controller holds the update panel and its two buttons; only the panel is returned.
        UpdateController update = Ui.Add<UpdateController>("UpdateController", canvas);
        update.updatePanel = Ui.Obj("UpdatePanel", canvas, false);
        Ui.Localized(update.updatePanel.transform, "Text", LANG.Key.UPDATE_AVAILABLE);
        update.updateButton = Ui.Button(update.updatePanel.transform, "Update");
        update.closeButton = Ui.Button(update.updatePanel.transform, "Close");
        return update.updatePanel;
    }

    static void Interstitial(Transform canvas)
    {
        InterstitialAd ad = Ui.Add<InterstitialAd>("InterstitialAd", canvas);
        // CloseOnClick is false, and a Button is added to the ad image itself, separate from the
        // Close button nested inside it.
        ad.CloseOnClick = false;
        ad.panelInterstitial = Ui.Obj("Interstitial", canvas, false).transform;
        Image image = Ui.Image(ad.panelInterstitial, "AdImage");
        image.gameObject.AddComponent<Button>();
        Ui.Button(image.transform, "Close");
    }

    static void Banner(Transform canvas)
    {
        GameObject banner = Ui.Obj("Banner", canvas, false);
        GameObject image = Ui.Obj("BannerImage", banner.transform);
        image.AddComponent<Image>();
        image.AddComponent<Button>();
        image.AddComponent<BannerImage>();
        GameObject video = Ui.Obj("BannerVideo", banner.transform);
        video.AddComponent<VideoPlayer>();
        video.AddComponent<RawImage>();
        video.AddComponent<Button>();
        video.AddComponent<BannerVideo>();
        banner.AddComponent<BannerAd>();
        // Activated only once the image, the video and the BannerAd component are all in place.
        banner.SetActive(true);
    }
}
