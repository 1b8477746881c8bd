/*
 * Runs a full-screen ad panel. ShowAd loads the downloaded interstitial file into the panel's
 * image and opens the panel. A click on the image opens the interstitial store link, and the close
 * button notifies onInterstitialClosed and then hides the panel. The last instance to wake is
 * reachable through the static Instance, which is cleared when that instance is destroyed.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class InterstitialAd : MonoBehaviour
{
    private const int WIDTH  = 480;
    private const int HEIGHT = 320;

    public static InterstitialAd Instance;

    public bool CloseOnClick;

    public  OnInterstitialClosed onInterstitialClosed;
    private Image                _adImage;
    private Button               _adButton;
    private Button               _closebutton;
    public  Transform            panelInterstitial;

    private void Awake()
    {
        // The panel needs a child named AdImage that carries both an Image and a Button, and
        // AdImage needs a child named Close that holds the close Button.
        _adImage      = panelInterstitial.Find("AdImage").GetComponent<Image>();
        _adButton     = panelInterstitial.Find("AdImage").GetComponent<Button>();
        _closebutton  = _adButton.transform.Find("Close").GetComponent<Button>();

        _adButton.onClick.AddListener(() => OnClick());
        _closebutton.onClick.AddListener(() => Close());

        Instance = this;
    }

    public bool IsReady()
    {
        // Ready means a configurator exists and has an interstitial file path; the store link is
        // not part of this check.
        if (WebConfigurator.Instance == null)
            return false;

        return !string.IsNullOrEmpty(WebConfigurator.Instance.InterstitialImagePath);
    }

    public void ShowAd()
    {
        _adImage.sprite = CreateSprite();

        panelInterstitial.gameObject.SetActive(true);
    }

    private void OnClick()
    {
        NativeHandler.ToURL(WebConfigurator.Instance.InterstitialStoreUrl);

        // With CloseOnClick set, one click both opens the store link and closes the panel, so the
        // closed callback fires as well.
        if (CloseOnClick)
        {
            Close();
        }
    }

    private void Close()
    {
        // The callback runs before the panel is hidden.
        if (onInterstitialClosed != null)
            onInterstitialClosed();

        panelInterstitial.gameObject.SetActive(false);
    }

    private static Sprite CreateSprite()
    {
        if (File.Exists(WebConfigurator.Instance.InterstitialImagePath))
        {
            byte[]    fileData = File.ReadAllBytes(WebConfigurator.Instance.InterstitialImagePath);
            var tex = new Texture2D(WIDTH, HEIGHT);
            tex.LoadImage(fileData);                                                                                            //..this will auto-resize the texture dimensions
            return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
        }

        return null;
    }

    void OnDestroy()
    {
        Instance = null; 
    }

    public delegate void OnInterstitialClosed();
}
