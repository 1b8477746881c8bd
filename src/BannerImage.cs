/*
 * Shows the banner file as a sprite on this object's Image, and opens the banner store link when
 * its Button is clicked.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class BannerImage : MonoBehaviour
{
    Image  _adImage;
    Button _adButton;

    void Awake()
    {
        _adImage = GetComponent<Image>();
        _adButton = GetComponent<Button>();
        _adButton.onClick.AddListener(() => OnClick());
    }

    public void ShowAd()
    {
        // The file is read from disk on every call, and if the file is missing the sprite becomes
        // null.
        _adImage.sprite = CreateSprite();

        gameObject.SetActive(true);
    }

    void OnClick()
    {
        NativeHandler.ToURL(WebConfigurator.Instance.BannerStoreUrl);
    }

    static Sprite CreateSprite()
    {
        if (File.Exists(WebConfigurator.Instance.BannerImagePath))
        {
            byte[]    fileData = File.ReadAllBytes(WebConfigurator.Instance.BannerImagePath);
            Texture2D tex      = new Texture2D(BannerAd.WIDTH, BannerAd.HEIGHT);
            tex.LoadImage(fileData);                                                                                            //..this will auto-resize the texture dimensions
            // The rectangle covers the whole texture after LoadImage has resized it, and the pivot
            // is the bottom-left corner.
            return Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
        }

        return null;
    }
}
