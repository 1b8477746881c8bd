/*
 * Fetches the app's remote configuration as JSON, applies it over built-in defaults, and exposes
 * the results as public fields on a singleton that persists across scenes. After the fetch it
 * fires an update event if the server version is newer. It also starts downloads of the banner and
 * interstitial files into a local cache folder, and when a file is ready it sets the matching path
 * and fires the matching static event. Cached files younger than CACHE_TIME_DAYS are reused
 * instead of downloaded again. A failed fetch leaves only the defaults in place.
 */
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;

[System.Serializable]
public class WebConfiguration
{
    public static bool IS_LOADED;

    public int menuBreak;
    public int gameEnterBreak;
    public int gameBreak;
    public int gameExitBreak;
    public int menuExitBreak;

    public string bannerAd;
    public string bannerAdStoreId;

    public string interstitialAd;
    public string interstitialAdStoreId;

    public string moreGamesStoreId;

    public int currentVersion;
    public string videoUrl;

    /// <summary>
    /// This field has no initializer, so it is 0, while the other ad kinds use 1 to 4.
    /// </summary>
    public static int AD_DISABLED;
    public static int AD_ADMOB = 1;
    public static int AD_FACEBOOK = 2;
    public static int AD_IXMELIX = 3;
    public static int AD_UNITY = 4;

    /// <summary>
    /// These defaults remain whenever the fetch fails or the JSON omits a field, because
    /// FromJsonOverwrite only replaces fields that appear in the JSON.
    /// </summary>
    public static WebConfiguration Create() {
        var configuration = new WebConfiguration();

        IS_LOADED = false;

        //set defaults.. in case that the webconfiguration is not properly loaded

        configuration.menuBreak = AD_DISABLED;
        configuration.gameEnterBreak = AD_ADMOB;
        configuration.gameBreak = AD_ADMOB;
        configuration.gameExitBreak = AD_ADMOB;
        configuration.menuExitBreak = AD_DISABLED;

        configuration.currentVersion = 0;

        return configuration;
    }
}

public class WebConfigurator : MonoBehaviour
{
    public  const    string               WEB_CONFIGURATION_URL = "http://backend.example/apps/webconfigurator/android/api_v3.php";
    public  const    string               APP_STORE_BASE_URL     = "https://play.google.com/store/apps/details?id=";

    private const    string               IXMELIX_ADS_480x320    = "http://backend.example/apps/webconfigurator/ads_480x320/"; 
    /// <summary>
    /// Cached ad files older than this many days are deleted and downloaded again.
    /// </summary>
    public  const    int                  CACHE_TIME_DAYS        = 5;

    public  static   readonly bool        DEBUG                  = false;

    public  static   WebConfigurator      Instance;

    //results to be read
    public           int                  menuBreak;
    public           int                  gameEnterBreak;
    public           int                  gameBreak;
    public           int                  gameExitBreak;
    public           int                  menuExitBreak;

    /// <summary>
    /// The banner and interstitial components treat a null or empty path as not ready.
    /// </summary>
    public           string               BannerStoreUrl;
    public           string               BannerImagePath;

    public           string               InterstitialStoreUrl;
    public           string               InterstitialImagePath;

    public           string               MoreGamesStoreUrl;

    public           int                  currentVersion;

    public           string               VideoUrl;

    public delegate void OnBannerAdLoaded();
    public delegate void OnInterstitialAdLoaded();
    public delegate void OnUpdateAvailable();

    public static event OnUpdateAvailable     onUpdateAvailable;
    public static event OnBannerAdLoaded      onBannerAdLoaded;
    public static event OnInterstitialAdLoaded onInterstitialAdLoaded;

    /// <summary>
    /// Holds the defaults first, which the server JSON then overwrites; _isLoaded becomes true only
    /// after a successful parse.
    /// </summary>
    WebConfiguration _configuration;
    bool             _isLoaded;

    public static string DownloadedAdsBasePath() {
        return Application.persistentDataPath + "/ixmelix/";
    }

    void Awake()
    {
        // A second copy, for example from reloading the scene that holds this object, retries the
        // fetch on the surviving instance if that fetch never succeeded, and then removes itself,
        // so only one configurator lives across scenes.
        if (Instance != null && Instance != this)
        {
            if (!Instance._isLoaded)
            {
                Instance.Reload();
            }

            Destroy(this.gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Runs the same coroutine Unity started for Start, which returns at once if the configuration
    /// is already loaded.
    /// </summary>
    public void Reload()
    {
        Log("reloading...");

        StartCoroutine(Start());
    }

    IEnumerator Start()
    {
        if (_isLoaded)
        {
            yield break;
        }

        Log("starting WebConfigurator with package com.example.drivingschool3d");

        // The defaults are copied to the public fields before the request, so callers see usable
        // values while it is pending or if it fails.
        _configuration = WebConfiguration.Create();

        SetConfigurationParams();

        // The query carries the package name and the local game version, for example
        // ?app=<package>&v=7 when GameSettings.version is 7.
        string apiUrl = new StringBuilder(WEB_CONFIGURATION_URL).Append("?app=").Append("com.example.drivingschool3d").Append("&v=").Append(GameSettings.version).ToString();

        Log("calling API: " + apiUrl);

        WWW www = new WWW(apiUrl);

        yield return www;

        if (www.error == null)
        {
            ProcessJson(www.text);
            OnWebconfigurationLoaded();
        }
        else
        {
            Debug.LogError("WWW error: " + www.error);
            OnWebconfigurationError();
        }
    }

    private void ProcessJson(string json)
    {
        Log("processing json -->" + json);

        // Keys missing from the JSON keep their default values, and unknown keys are ignored.
        JsonUtility.FromJsonOverwrite(json, _configuration);

        _isLoaded = true;
    }

    private void OnWebconfigurationLoaded()
    {
        Log("web configuration loaded");
        // Copied again so the public fields hold the server values instead of the defaults.
        SetConfigurationParams();

        Log("comparing game version. my=" + GameSettings.version + ", current=" + _configuration.currentVersion);

        // Example: with a local version of 5 and a server currentVersion of 6, onUpdateAvailable
        // fires; an equal or lower server value fires nothing.
        if (_configuration.currentVersion > GameSettings.version)
        {
            Log("update available. firing event");

            if (onUpdateAvailable != null) onUpdateAvailable();
        }

        Log("banner----------------------");

        // An ad is handled only when both its file name and its store id are non-null, and each
        // download runs as its own coroutine.
        if (_configuration.bannerAd != null && _configuration.bannerAdStoreId != null)
        {
            BannerStoreUrl = APP_STORE_BASE_URL + _configuration.bannerAdStoreId;
            Log("banner found: " + BannerStoreUrl);

            StartCoroutine(DownloadBanner());
        }

        Log("interstitial----------------------");

        if (_configuration.interstitialAd != null && _configuration.interstitialAdStoreId != null)
        {
            InterstitialStoreUrl = APP_STORE_BASE_URL + _configuration.interstitialAdStoreId;
            Log("interstitial found: " + InterstitialStoreUrl);

            StartCoroutine(DownloadInterstitial());
        }

        if (_configuration.moreGamesStoreId != null)
        {
            MoreGamesStoreUrl = APP_STORE_BASE_URL + _configuration.moreGamesStoreId;
            Log("moreGames: " + MoreGamesStoreUrl);
        }

        if (_configuration.videoUrl != null)
        {
            VideoUrl = _configuration.videoUrl;
            Log("video: " + VideoUrl);
        }

    }

    IEnumerator DownloadBanner()
    {
        // The file name from the JSON serves both as the remote name under the ads URL and as the
        // local file name in the cache folder.
        var adUrl = IXMELIX_ADS_480x320 + _configuration.bannerAd;
        var adPath = DownloadedAdsBasePath() + _configuration.bannerAd;

        // A name that would resolve outside the cache folder, such as one starting with ../, is
        // refused, and no banner is set.
        if (!IsInsideAdsFolder(adPath))
        {
            Debug.LogError("banner not loaded: invalid file name");
            BannerImagePath = null;
            yield break;
        }

        Log("checking if a banner already exists");
        if (IsFileCached(_configuration.bannerAd))
        {
            Log("banner exists. no need to download...");
            // A fresh cached file is reused and the event fires at once, with no network request.
            BannerImagePath = adPath;

            if (BannerImagePath != null && onBannerAdLoaded != null)
                onBannerAdLoaded();

            yield break;
        }

        Log("loading banner from: " + adUrl);
        WWW www = new WWW(adUrl);
        yield return www;

        if (www.error == null)
        {
            // The path is set only if the bytes were written, so listeners are not handed a path
            // whose write failed.
            bool saved = SaveTextureToFile(www.bytes, adPath);

            if (saved)
                BannerImagePath = adPath;
            else
                BannerImagePath = null;

            Log("banner downloaded to: " + BannerImagePath);

            if (BannerImagePath != null && onBannerAdLoaded != null)
                onBannerAdLoaded();
        }
        else
        {
            Debug.LogError("banner not loaded: " + www.error);
            BannerImagePath = null;
        }

    }

    /// <summary>
    /// Mirrors DownloadBanner, using the interstitial fields and event instead.
    /// </summary>
    IEnumerator DownloadInterstitial()
    {
        var adUrl = IXMELIX_ADS_480x320 + _configuration.interstitialAd;
        var adPath = DownloadedAdsBasePath() + _configuration.interstitialAd;

        if (!IsInsideAdsFolder(adPath))
        {
            Debug.LogError("interstitial not loaded: invalid file name");
            InterstitialImagePath = null;
            yield break;
        }

        Log("checking if an interstitial already exists");
        if (IsFileCached(_configuration.interstitialAd))
        {
            Log("interstitial exists. no need to download...");
            InterstitialImagePath = adPath;

            if (InterstitialImagePath != null && onInterstitialAdLoaded != null)
                onInterstitialAdLoaded();

            yield break;
        }

        Log("loading interstitial from: " + adUrl);
        WWW www = new WWW(adUrl);

        yield return www;

        if (www.error == null)
        {
            bool saved = SaveTextureToFile(www.bytes, adPath);

            if (saved)
                InterstitialImagePath = adPath;
            else
                InterstitialImagePath = null;

            Log("interstitial downloaded to: " + InterstitialImagePath);

            if (InterstitialImagePath != null && onInterstitialAdLoaded != null)
                onInterstitialAdLoaded();
        }
        else
        {
            Debug.LogError("interstitial not loaded: " + www.error);
            InterstitialImagePath = null;
        }

    }

    private bool SaveTextureToFile(byte[] wwwBytes, string filename)
    {
        try
        {
            Log("saving file: " + filename);

            // Creates the cache folder on first use; any IO error is logged and reported as false
            // instead of being thrown.
            string directory = Application.persistentDataPath + "/ixmelix";
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            File.WriteAllBytes(filename, wwwBytes);

            return true;
        }
        catch (System.Exception e)
        {
            Debug.LogError("error while saving file: " + e.Message);
            return false;
        }
    }

    private static bool IsInsideAdsFolder(string path)
    {
        try
        {
            string basePath = Path.GetFullPath(DownloadedAdsBasePath());
            string fullPath = Path.GetFullPath(path);
            // Both paths are normalized first. The file path must be strictly longer than the
            // folder path and must start with it, so a path that resolves to the folder itself
            // fails the length test. Any exception from normalizing, such as one caused by invalid
            // characters, also gives false.
            return fullPath.Length > basePath.Length && fullPath.StartsWith(basePath, System.StringComparison.Ordinal);
        }
        catch (System.Exception)
        {
            return false;
        }
    }

    private bool IsFileCached(string filename)
    {
        var adPath = DownloadedAdsBasePath() + filename;

        if (File.Exists(adPath))
        {
            FileInfo info = new FileInfo(adPath);

            // Example: with CACHE_TIME_DAYS at 5, a file last written 6 days ago is older than the
            // cutoff, so it is deleted and reported as not cached, which forces a new download.
            if (info.LastWriteTime < System.DateTime.Now.AddDays(-CACHE_TIME_DAYS))
            {
                Log("cache expired: last modified: " + info.LastWriteTime + ", now:" + System.DateTime.Now);

                info.Delete();
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    private void OnWebconfigurationError()
    {
        Log("OnWebconfigurationError");
    }

    /// <summary>
    /// Only the break values and the version are copied here; the ad and link fields are set in
    /// OnWebconfigurationLoaded.
    /// </summary>
    private void SetConfigurationParams()
    {
        menuBreak = _configuration.menuBreak;
        gameEnterBreak = _configuration.gameEnterBreak;
        gameBreak = _configuration.gameBreak;
        gameExitBreak = _configuration.gameExitBreak;
        menuExitBreak = _configuration.menuExitBreak;

        currentVersion = _configuration.currentVersion;
    }

    private void Log(string message)
    {
        // DEBUG is a static readonly field set to false, so these messages are dropped unless that
        // value is changed.
        if (DEBUG)
        {
            Debug.Log("WC: " + message);
        }
    }
}
