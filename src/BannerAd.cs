/*
 * Decides how to show the downloaded banner. Once the web configuration has both a banner file
 * path and a store link, the file extension picks the image child or the video child, and that
 * child shows itself. The component listens to the configurator's static banner-loaded event while
 * enabled, and it also checks once in Start, so a banner that finished downloading before this
 * object existed is still shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BannerAd : MonoBehaviour
{
    public enum Type
    {
        DISABLED,
        IMAGE,
        VIDEO
    };

    /// <summary>
    /// Size the image texture is created with before the loaded file resizes it.
    /// </summary>
    public const int WIDTH = 480;
    public const int HEIGHT = 320;

    BannerImage _bannerImage;
    BannerVideo _bannerVideo;

    Type   _type;

    void OnEnable()
    {
        WebConfigurator.onBannerAdLoaded += OnBannerLoaded;
    }

    void OnDisable()
    {
        WebConfigurator.onBannerAdLoaded -= OnBannerLoaded;
    }

    void Awake()
    {
        var imageTransform = this.transform.Find("BannerImage");
        var videoTransform = this.transform.Find("BannerVideo");

        _bannerImage = imageTransform.GetComponent<BannerImage>();
        _bannerVideo = videoTransform.GetComponent<BannerVideo>();
    }

    void Start()
    {
        // Both children start hidden, and only the one chosen by the file type is shown later.
        _bannerImage.gameObject.SetActive(false);
        _bannerVideo.gameObject.SetActive(false);

        OnBannerLoaded();
    }

    void OnBannerLoaded()
    {
        if (IsReady())
        {
            _type = AdType();

            switch (_type)
            {
                case Type.DISABLED:
                    break;

                case Type.IMAGE:
                    _bannerImage.ShowAd();
                    break;

                case Type.VIDEO:
                    _bannerVideo.ShowAd();
                    break;
            }
        }
    }

    public bool IsReady()
    {
        if (string.IsNullOrEmpty(WebConfigurator.Instance.BannerImagePath))
            return false;

        if (string.IsNullOrEmpty(WebConfigurator.Instance.BannerStoreUrl))
            return false;

        return true;
    }

    public Type AdType()
    {
        // The extension test is case-sensitive, so a path ending in .png or .JPG yields DISABLED
        // and nothing is shown.
        if (WebConfigurator.Instance.BannerImagePath.EndsWith(".jpg"))
            return Type.IMAGE;

        if (WebConfigurator.Instance.BannerImagePath.EndsWith(".mp4"))
            return Type.VIDEO;

        return Type.DISABLED;
    }
}
