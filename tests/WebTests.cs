// The web configuration, the exit interstitial, ad breaks and banners, with the backend stand-in running or not.
using System;
using System.IO;
using System.Reflection;
using UnityEngine.UI;
using Xunit;

public class WebTests
{
    /// <summary>
    /// This is the prefix of the log line that a store link click produces; tests append the
    /// expected store id.
    /// </summary>
    const string Store = "open URL " + WebConfigurator.APP_STORE_BASE_URL;
    /// <summary>
    /// Reflection reaches the private static last-ad time so tests can backdate it and get past the
    /// ad cooldown.
    /// </summary>
    static readonly FieldInfo LastAd = typeof(NativeHandler).GetField("_lastAdTime", BindingFlags.NonPublic | BindingFlags.Static);

    static string Ad(string file)
    {
        return WebConfigurator.DownloadedAdsBasePath() + file;
    }

    [Fact]
    public void ConfigurationIsAppliedAdsDownloadedAndANewerVersionOffersTheUpdate()
    {
        using WebBackend backend = new WebBackend("{\"gameBreak\": 0, \"bannerAd\": \"banner.jpg\", \"bannerAdStoreId\": \"b\", \"interstitialAd\": \"interstitial.jpg\", \"interstitialAdStoreId\": \"i\", \"moreGamesStoreId\": \"m\", \"currentVersion\": 33, \"videoUrl\": \"https://video.example/v\"}");
        Game game = new Game();
        Assert.Contains("text Canvas/UpdatePanel/Text: ", game.Run("wait 0.5", "show"));
        WebConfigurator web = WebConfigurator.Instance;
        // Only gameBreak differs from the defaults checked without the backend (0, 1, 1, 1, 0, 0),
        // and currentVersion now comes from the configuration.
        Assert.Equal((0, 1, 0, 1, 0, 33), (web.menuBreak, web.gameEnterBreak, web.gameBreak, web.gameExitBreak, web.menuExitBreak, web.currentVersion));
        Assert.Equal((WebConfigurator.APP_STORE_BASE_URL + "m", "https://video.example/v"), (web.MoreGamesStoreUrl, web.VideoUrl));
        Assert.True(File.Exists(Ad("banner.jpg")) && File.Exists(Ad("interstitial.jpg")));
        Assert.Contains("open URL https://play.google.com/store/apps/details?id=com.ixmelix.drivingschool3d", game.Run("click UpdatePanel/Update"));
        Assert.DoesNotContain("Canvas/UpdatePanel", game.Run("click UpdatePanel/Close", "show"));
    }

    [Fact]
    public void WithoutTheBackendTheDefaultsStandAndExitQuitsAtOnce()
    {
        Game game = new Game();
        game.Run("wait 0.5");
        // With no backend listening, the request fails at once and the game keeps its defaults.
        Assert.Contains("WWW error: Connection refused", game.Output.ToString());
        WebConfigurator web = WebConfigurator.Instance;
        Assert.Equal((0, 1, 1, 1, 0, 0), (web.menuBreak, web.gameEnterBreak, web.gameBreak, web.gameExitBreak, web.menuExitBreak, web.currentVersion));
        // Without a configuration there is no interstitial, so Exit quits straight away.
        Assert.Null(web.InterstitialImagePath);
        Assert.Contains("quit", game.Run("click Exit"));
    }

    [Fact]
    public void AdsAreTakenFromTheCacheForFiveDaysAndKeptInTheAdsFolder()
    {
        using WebBackend backend = new WebBackend("{\"bannerAd\": \"banner.jpg\", \"bannerAdStoreId\": \"b\", \"interstitialAd\": \"../interstitial.jpg\", \"interstitialAdStoreId\": \"i\"}");
        // The two file ages fall on either side of CACHE_TIME_DAYS: a 4-day-old banner is kept as
        // "cached", and a 6-day-old one is downloaded again.
        foreach (int days in new[] { 4, 6 })
        {
            // The setup delegate runs before the game starts, so the cached banner is already on
            // disk when the configuration is applied.
            Game game = new Game("main", () =>
            {
                Directory.CreateDirectory(WebConfigurator.DownloadedAdsBasePath());
                File.WriteAllText(Ad("banner.jpg"), "cached");
                File.SetLastWriteTime(Ad("banner.jpg"), DateTime.Now.AddDays(-days));
            });
            game.Run("wait 0.5");
            Assert.Equal(days < WebConfigurator.CACHE_TIME_DAYS, File.ReadAllText(Ad("banner.jpg")) == "cached");
            // The interstitial name "../interstitial.jpg" is rejected, and nothing is written into
            // the data folder above the ads folder.
            Assert.Contains("interstitial not loaded: invalid file name", game.Output.ToString());
            Assert.False(File.Exists(Path.Combine(game.DataPath, "interstitial.jpg")));
        }
    }

    [Fact]
    public void ExitShowsTheDownloadedInterstitialWhoseCloseQuits()
    {
        using WebBackend backend = new WebBackend();
        Game game = new Game();
        // On Exit, the downloaded interstitial takes the screen and the update panel stays hidden.
        string screen = game.Run("wait 0.5", "click Exit", "show");
        Assert.Contains("button Canvas/Interstitial/AdImage/Close", screen);
        Assert.DoesNotContain("Canvas/UpdatePanel", screen);
        Image image = InterstitialAd.Instance.panelInterstitial.Find("AdImage").GetComponent<Image>();
        // The sprite's texture holds exactly the bytes of the downloaded file.
        Assert.Equal(File.ReadAllBytes(Ad("interstitial.jpg")), image.sprite.texture.data);
        Assert.Contains(Store + "com.example.interstitial", game.Run("click Interstitial/AdImage"));
        Assert.Contains("quit", game.Run("click Interstitial/AdImage/Close"));
    }

    [Fact]
    public void AnInterstitialOfAnotherSizeKeptFromAnEarlierDownloadIsShownWhole()
    {
        const string file = "interstitial_240x160.png";
        using WebBackend backend = new WebBackend("{\"interstitialAd\": \"" + file + "\", \"interstitialAdStoreId\": \"i\"}");
        Game game = new Game("main", () =>
        {
            Directory.CreateDirectory(WebConfigurator.DownloadedAdsBasePath());
            // The image is put in the ads folder before start, as if kept from an earlier
            // download.
            File.WriteAllBytes(Ad(file), File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "data", file)));
        });
        game.Run("wait 0.5", "click Exit");
        UnityEngine.Sprite sprite = InterstitialAd.Instance.panelInterstitial.Find("AdImage").GetComponent<Image>().sprite;
        // The sprite covers the whole 240×160 image rather than being cut to some other size.
        Assert.Equal((240f, 160f), (sprite.rect.width, sprite.rect.height));
    }

    [Fact]
    public void AdBreaksCallBackAtOnceWhenOffTooSoonOrOffAndroid()
    {
        using WebBackend backend = new WebBackend();
        Game game = new Game("game");
        Assert.Contains("only available on Android", game.Output.ToString());
        game.Run("wait 0.5", "click StartPanel/Buttons/Go");
        Assert.Contains("StartPanel/Buttons/Go", game.Run("send NativeHandler OnInterstitialClosed", "show"));
        // An ad break requested too soon after the last ad calls back without reaching the native
        // call.
        Assert.DoesNotContain("only available on Android", game.Run("key A"));
        // Moving the last ad 41 seconds back lets the next break try the native call, which logs
        // that it is only available on Android.
        LastAd.SetValue(null, DateTime.UtcNow.AddSeconds(-41));
        Assert.Contains("only available on Android", game.Run("key A"));

        int calls = 0;
        LastAd.SetValue(null, DateTime.UtcNow.AddSeconds(-41));
        NativeHandler.OnMenuBreak(() => calls++);
        NativeHandler.OnGameBreak(() => calls++);
        Assert.DoesNotContain("only available on Android", game.Run("send NativeHandler OnAdsNotReady"));
        // The two registered callbacks together have run three times by the time OnAdsNotReady is
        // handled.
        Assert.Equal(3, calls);
        Assert.Contains(Store + "com.example.interstitial", game.Run("click Pause", "click PausePanel/Buttons/MoreGames"));
    }

    [Theory]
    [InlineData("banner.jpg", "BannerImage")]
    [InlineData("banner.mp4", "BannerVideo")]
    public void TheBannerShowsItsImageOrVideoAndOpensItsStore(string banner, string shown)
    {
        using WebBackend backend = new WebBackend("{\"bannerAd\": \"" + banner + "\", \"bannerAdStoreId\": \"b\", \"moreGamesStoreId\": \"m\"}");
        Game game = new Game();
        string screen = game.Run("wait 0.5", "show");
        Assert.Contains("button Canvas/Banner/" + shown, screen);
        // Splitting on the banner button prefix gives 2 parts only when exactly one banner button
        // is shown.
        Assert.Equal(2, screen.Split("button Canvas/Banner/").Length);
        // A "video" log line with the file's path appears only for the mp4 banner.
        Assert.Equal(shown == "BannerVideo", game.Output.ToString().Contains("video " + Ad(banner)));
        Assert.Contains(Store + "b", game.Run("click Banner/" + shown));
        Assert.Contains(Store + "m", game.Run("click MoreGames"));
    }
}
