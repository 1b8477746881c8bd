/*
 * Grants an XP reward for visiting an external video page: RewardYoutube and
 * RewardYoutubeSubscription store the amount, set rewardingActive and open a URL in the system
 * browser. When the app regains focus, OnApplicationFocus hands the stored amount to
 * ConsumeReward, clears the flag and refreshes the panel. The subscription path also records a
 * saved preference, which RefreshPanelUI reads to switch off the subscribe button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftsPanel : MonoBehaviour
{
    public Button btnSubscribe;

    /// <summary>
    /// Preference key for the one-time subscription flag; once it is true, RefreshPanelUI keeps
    /// btnSubscribe disabled.
    /// </summary>
    private static string PREFS_YOUTUBE_SUPSCRIPTION = "youtube_supscription_awarded";

    private int rewardCoins;

    /// <summary>
    /// Set when a URL is opened and cleared once the reward is paid, so regaining focus without a
    /// pending visit pays nothing.
    /// </summary>
    private bool rewardingActive;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Reads the saved flag with a default of false, so a player with no stored value can still
    /// press subscribe. Within this class it runs only after a reward has been consumed.
    /// </summary>
    private void RefreshPanelUI()
    {
        if (PrefsHelper.GetBool(PREFS_YOUTUBE_SUPSCRIPTION, false))
        {
            btnSubscribe.interactable = false;
        }
        else
        {
            btnSubscribe.interactable = true;
        }
    }

    public void RewardYoutubeSubscription(int coins)
    {
        Log.i("opening a reward: " + coins);
        rewardingActive = true;
        rewardCoins = coins;
        // The flag is written before the URL opens, so it stays set even if focus never returns
        // during this session.
        PrefsHelper.SetBool(PREFS_YOUTUBE_SUPSCRIPTION, true);
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID?sub_confirmation=1");
    }

    public void RewardYoutube(int coins)
    {
        Log.i("opening a reward: " + coins);
        rewardingActive = true;
        rewardCoins = coins;
        Application.OpenURL(WebConfigurator.Instance.VideoUrl);
    }

    void OnApplicationFocus(bool focusStatus)
    {
        Log.i("getting focus");
        // Losing focus (false) does nothing; only a later gain of focus while a reward is pending
        // pays out.
        if (focusStatus && rewardingActive)
        {
            // ConsumeReward runs before the flag is cleared and before the UI refresh, so the
            // button state reflects the flag written earlier.
            ConsumeReward();
            rewardingActive = false;
            RefreshPanelUI();
        }
    }

    private void ConsumeReward()
    {
        Log.i("consuming a reward: " + rewardCoins);
        // Example: RewardYoutube(100) stores 100; on return this adds 100 XP and shows "Congrats!
        // You claimed 100 XP!".
        GameController.AddXP(rewardCoins);
        FindObjectOfType<MainMenu>().GiftConsumed("Congrats! You claimed " + rewardCoins + " XP!");
        FindObjectOfType<MainMenuController>().UpdateUI();
        // Reset so a later consume without a new reward would add 0.
        rewardCoins = 0;
    }
}
