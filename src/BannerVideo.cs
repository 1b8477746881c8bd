/*
 * Plays the banner file as a looping, muted video on this object, and opens the banner store link
 * when it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class BannerVideo : MonoBehaviour
{
    VideoPlayer _videoPlayer;
    RawImage    _image;
    Button      _button;

    void Awake()
    {
        _videoPlayer = GetComponent<VideoPlayer>();

        // Playback comes from the path set in ShowAd, and nothing starts until ShowAd calls Play.
        _videoPlayer.source = VideoSource.Url;
        _videoPlayer.playOnAwake = false;
        _videoPlayer.waitForFirstFrame = false;
        _videoPlayer.isLooping = true;
        _videoPlayer.audioOutputMode = VideoAudioOutputMode.None;

        _image = GetComponent<RawImage>();
        _button = GetComponent<Button>();
        _button.onClick.AddListener(() => OnClick());
    }

    void OnClick()
    {
        NativeHandler.ToURL(WebConfigurator.Instance.BannerStoreUrl);
    }

    public void ShowAd()
    {
        // The object is activated before Play because the VideoPlayer sits on this same object,
        // and a disabled player does not play.
        gameObject.SetActive(true);

        _videoPlayer.url = WebConfigurator.Instance.BannerImagePath;
        _videoPlayer.Play();
    }
}
