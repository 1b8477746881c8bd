/*
 * Ties the player's car to scoring and failure rules. Start finds the scene's score, UI and game
 * controllers and the car's RCC and indicator components, and outside free ride it polls the
 * seatbelt. Hitting obstacles or traffic vehicles, or touching pedestrians, fails the level with a
 * -100 score, except in the modes each handler skips. The blinker methods pass the chosen side to
 * the IndicatorController.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerController : MonoBehaviour 
{
	public static string TAG = "Player";

	[HideInInspector]
	public RCC_CarControllerV3	rcc;			// The vehicle it self.
	[HideInInspector]
	public ScoreController 		score;

	[HideInInspector]
	public UIController 		input;
	private GameController 		game;

	private IndicatorController	indicator;

	void Start () 
	{
		score = GameObject.FindObjectOfType<ScoreController>();
		rcc = GetComponent<RCC_CarControllerV3>();
		input = GameObject.FindObjectOfType<UIController>();
		game = GameObject.FindObjectOfType<GameController>();
		indicator = GetComponent<IndicatorController>();

		if (MainMenuController.GAME_MODE != MainMenuController.GameMode.FREE_RIDE)
		{
			// First check after 1 second, then every 2 seconds; the string must match the method
			// name.
			InvokeRepeating("CheckSeatbelt", 1, 2);
		}
	}

	public void CheckSeatbelt()
	{
		// Only speeds above 10 are checked: each check with the belt off costs SCORE_SEATBELT, and
		// the first such check with it on stops the polling for good.
		if (rcc.speed > 10)
		{
			if (!input.seatbeltOK)
			{
				score.events.Push(ScoreController.Event.Create(-ScoreController.SCORE_SEATBELT, "-" + ScoreController.SCORE_SEATBELT + " XP " + Localizator.Instance().GetString(LANG.Key.SEATBELT) + "!"));
			}
			else
			{
				CancelInvoke("CheckSeatbelt");
			}
		}
	}

	public void RightBlinker(bool status)
	{
		// Turning either side off clears both, since status holds a single value.
		indicator.status = status ? IndicatorController.Blinker.RIGHT : IndicatorController.Blinker.OFF;
	}

	public void LeftBlinker(bool status)
	{
		indicator.status = status ? IndicatorController.Blinker.LEFT : IndicatorController.Blinker.OFF;
	}

	public void BlinkersOff()
	{
		indicator.status = IndicatorController.Blinker.OFF;
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.tag == "obstacle")
		{
			// Free ride and multiplayer ignore crashes.
			if (MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE || MainMenuController.GAME_MODE == MainMenuController.GameMode.MULTIPLAYER)
			{
				return;
			}
		
			Log.i("crashed! game over");
			game.LevelFailed(Localizator.Instance().GetString(LANG.Key.CRASHED) + "!", -100);
		}

		if (collision.collider.tag == TrafficVehicleController.TAG)
		{
			if (MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE || MainMenuController.GAME_MODE == MainMenuController.GameMode.MULTIPLAYER)
			{
				return;
			}
			
			Log.i("crashed! game over");
			game.LevelFailed(Localizator.Instance().GetString(LANG.Key.CRASHED) + "!", -100);
		}
	}

	// touching pedestrian
	private void OnTriggerEnter(Collider other)
	{
		// Multiplayer skips pedestrian hits entirely, while free ride still fails the level here.
		if (MainMenuController.GAME_MODE == MainMenuController.GameMode.MULTIPLAYER)
		{
			return;
		}

		if (other.tag == "pedestrian")
		{
			// Deactivating the pedestrian stops further trigger events from it.
			other.gameObject.SetActive(false);

			Log.i("killed someone! game over");
			
			SFX audio = FindObjectOfType<SFX>();
			audio.audioSource.PlayOneShot(audio.pedestrian);
			game.LevelFailed(Localizator.Instance().GetString(LANG.Key.KILLED_SOMEONE) + "!", -100);
		}
	}
}
