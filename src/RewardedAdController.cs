/*
 * Shows a rewarded-ad button, labeled with its XP amount, only while the static ready flag is set,
 * so readiness survives scene reloads. The native side calls OnRewardedAdReady and
 * OnRewardedAdCompleted on this object; completion adds XP and refreshes the main menu through the
 * required MainMenuController.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(MainMenuController))]
public class RewardedAdController : MonoBehaviour
{

    public Button rewardedAdButton;
    public int money;

    private static bool rewardedAdReady = false;

    // Use this for initialization
    void Start()
    {
        if (rewardedAdButton == null)
        {
            Log.w("rewarded button not set!");
            return;
        }

        // For money set to 50 the label reads "+50XP"; the value is added as XP on completion.
        rewardedAdButton.transform.GetComponentInChildren<Text>().text = "+" + money + "XP";
        rewardedAdButton.onClick.AddListener(() => OnRewardedAdClicked());

        rewardedAdButton.gameObject.SetActive(rewardedAdReady);
    }

    public void OnRewardedAdClicked()
    {
        // The flag is cleared before the ad is requested, hiding the button so it cannot be
        // pressed again meanwhile.
        rewardedAdReady = false;
        NativeHandler.ShowRewardedAd();
        rewardedAdButton.gameObject.SetActive(rewardedAdReady);
    }

    // android listener
    public void OnRewardedAdReady()
    {
        rewardedAdReady = true;
        rewardedAdButton.gameObject.SetActive(rewardedAdReady);
    }

    // android listener
    public void OnRewardedAdCompleted()
    {
        rewardedAdReady = false;
        GameController.AddXP(money);
        GetComponent<MainMenuController>().UpdateUI();
        rewardedAdButton.gameObject.SetActive(rewardedAdReady);
    }
}
