/*
 * Grants experience for watching a video. A click opens the video URL and stamps a time 15 seconds
 * ahead. When the app regains focus after that click, the reward is paid if that time has passed;
 * otherwise a watch-to-the-end message appears.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class YoutubeRewardController : MonoBehaviour {
	public Button youtube;
	public bool youtubeClicked;
	DateTime validAfterTime;
	public int reward = 200;

	void Start(){
		youtube.onClick.AddListener(() => {OnYoutubeClicked();});
	}

	public void OnYoutubeClicked(){
		Log.i ("clicked");
		// Example: returning 10 seconds after the click fails the check, while returning 16
		// seconds after passes.
		validAfterTime = DateTime.Now.AddSeconds (15);
		youtubeClicked = true;
		Application.OpenURL (WebConfigurator.Instance.VideoUrl);
	}

	bool IsTimeValid(){
		return DateTime.Now.CompareTo (validAfterTime) > 0;
	}

	void OnApplicationFocus(bool focusStatus){
		Log.i ("getting focus");
		if (focusStatus && youtubeClicked) {
			Log.i ("Returning from youtube...");
			if (IsTimeValid ()) {
				Log.i ("Time valid. Consuming reward...");
				ConsumeReward ();
			} else {
				Log.i ("Time NOT valid!");
				UIMessage.Show (Localizator.Instance().GetString(LANG.Key.WATCH_VIDEO_TILL_THE_END));
			}
			// The flag is cleared on either outcome, so each click allows exactly one check on
			// return.
			youtubeClicked = false;
		}
	}

	void ConsumeReward(){
		Log.i("consuming a reward: " + reward);
        GameController.AddXP (reward);
        UIMessage.Show(Localizator.Instance().GetString(LANG.Key.EARNED_XP) + ": " + reward);
        FindObjectOfType<MainMenuController>().UpdateUI();
        // After the first payout, later clicks on this instance add 0 XP.
        reward = 0;
	}
	
}
