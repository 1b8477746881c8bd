/*
 * Calls a native Android class to show interstitial and rewarded ads and to share the game, and
 * decides whether an ad break may show an ad. Each break method stores the caller's callback, and
 * ShowAd shows an interstitial only when more than NEXT_AD_TIME seconds have passed since the last
 * allowed break and the remote configuration enables that break with a value above zero; otherwise
 * the callback runs at once. After an interstitial the callback runs when the native side calls
 * OnInterstitialClosed or OnAdsNotReady on this component. A failing native call also falls back
 * to the callback.
 */
using System;
using UnityEngine;

public class NativeHandler : MonoBehaviour
{
    public const bool DEBUG = false;

    public const bool USE_TIME_CONTROL = true;
    public const float NEXT_AD_TIME = 40f; //seconds

    /// <summary>
    /// A default DateTime is the earliest representable time, so the first break check always
    /// passes.
    /// </summary>
    private static DateTime _lastAdTime = new DateTime();

    public delegate void AdBreakCallback();

    public enum Break { MENU, GAME_ENTER, GAME, GAME_EXIT, MENU_EXIT };

    /// <summary>
    /// One shared slot: each break call replaces any callback still waiting for a native reply.
    /// </summary>
    private static AdBreakCallback _adBreakCallback;

    public static void ShowInterstitial()
    {
        try
        {
            AndroidJavaClass handler = new AndroidJavaClass("com.ixmelix.unity.NativeHandler");
            if (handler != null)
            {
                handler.CallStatic("showInterstitial");
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
            // Running the callback on failure lets the caller continue when the native class
            // cannot be reached.
            SendCallback();
        }
    }

    public static void ToURL(string url)
    {
        Application.OpenURL(url);
    }

    public static void ShareThisGame()
    {
        try
        {
            AndroidJavaClass handler = new AndroidJavaClass("com.ixmelix.unity.NativeHandler");
            if (handler != null)
            {
                handler.CallStatic("shareThisGame");
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
        }
    }

    #region New adBreak methods (March 2017)

    public static void OnMenuBreak(AdBreakCallback callback)
    {
        Log("OnMenuBreak");
        _adBreakCallback = callback;
        ShowAd(WebConfigurator.Instance.menuBreak);
    }

    public static void OnGameEnter(AdBreakCallback callback)
    {
        Log("OnGameEnter");
        _adBreakCallback = callback;
        ShowAd(WebConfigurator.Instance.gameEnterBreak);
    }

    public static void OnGameBreak(AdBreakCallback callback)
    {
        Log("OnGameBreak");
        _adBreakCallback = callback;
        ShowAd(WebConfigurator.Instance.gameBreak);
    }

    public static void OnGameExit(AdBreakCallback callback)
    {
        Log("OnGameExit");
        _adBreakCallback = callback;
        ShowAd(WebConfigurator.Instance.gameExitBreak);
    }

    public static void OnMenuExit(AdBreakCallback callback)
    {
        Log("OnMenuExit");
        _adBreakCallback = callback;
        ShowAd(WebConfigurator.Instance.menuExitBreak);
    }

    public static void ShowRewardedAd()
    {
        try
        {
            var handler = new AndroidJavaClass("com.ixmelix.unity.NativeHandler");
            if (handler != null)
            {
                handler.CallStatic("showRewardedAd");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("ShowRewardedAd error: " + e.Message);
        }
    }

    private static void ShowAd(int breakType)
    {
        // The time check runs first and records the time even when the break value disables the
        // ad, so a disabled break also restarts the waiting period.
        if (IsTimeOK())
        {
            if (breakType > 0)
            {
                ShowInterstitial();
            }
            else
            {
                Log("adBreak disabled");
                SendCallback();
            }
        }
        else
        {
            Log("adBreak called too soon");
            // For example, a break 25 seconds after the last allowed one gets no ad and its
            // callback runs at once.
            SendCallback();
        }
    }

    //callbacks from Android
    public void OnInterstitialClosed()
    {
        SendCallback();
    }

    public void OnAdsNotReady()
    {
        SendCallback();
    }

    public static void SendCallback()
    {
        if (_adBreakCallback == null)
        {
            Log("callback method not set");
            return;
        }
        // The callback is kept after it runs, so a later native reply runs the same callback
        // again.
        _adBreakCallback();
    }

    private static bool IsTimeOK()
    {
        var now = DateTime.UtcNow;
        // The comparison is strict: exactly 40 seconds is not enough; the timestamp moves only
        // when the check passes.
        var showAd = now.Subtract(_lastAdTime).TotalSeconds > NEXT_AD_TIME;
        Log("showAd=" + showAd + "; current time: " + now + ", last ad shown at: " + _lastAdTime);
        if (showAd)
        {
            _lastAdTime = now;
        }

        return showAd;
    }

    #endregion New adBreak methods (March 2017)

    private static void Log(string message)
    {
        // Nothing is printed while DEBUG is false.
        if (DEBUG)
        {
            Debug.Log("[NativeHandler] " + message);
        }
    }
}
