/*
 * Keeps the limit of the last speed sign trigger the player crossed and shows it on the game UI.
 * Every three seconds it penalises driving more than 10 over that limit. Removed in free ride.
 */
using UnityEngine;

public class SpeedLimitDetector : MonoBehaviour {

	public float speedLimit = 30f;

	private PlayerController 	player;
	private RCC_CarControllerV3 rcc;
	private GameController 		gameController;

	private void Awake() 
	{
		if (MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE)
		{
			Destroy(this);
			// Returning skips the UI update, since Destroy does not stop the rest of Awake.
			return;
		}

		gameController = GameObject.FindObjectOfType<GameController>();

		UpdateSpeedLimit();
	}

	private void Start () 
	{
		rcc = GetComponent<RCC_CarControllerV3>();
		player = GetComponent<PlayerController>();

		InvokeRepeating("CheckSpeedLimit", 3, 3);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == SpeedLimit.TAG)
		{
			SpeedLimit speedLimit = other.GetComponent<SpeedLimit>();

			if (speedLimit != null)
			{
				this.speedLimit = speedLimit.speedLimit;	
				UpdateSpeedLimit();
			}
		}
	}

	// change speed indicator
	public void UpdateSpeedLimit()
	{
		// Limits above 200 hide the sign display, which then acts as no limit.
		if (speedLimit > 200)
		{
			gameController.speedLimit.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			gameController.speedLimit.transform.parent.gameObject.SetActive(true);
			gameController.speedLimit.text = "" + speedLimit;
		}
	}

	public void CheckSpeedLimit()
	{
		// Example: with a limit of 50, 60 passes, while anything above 60 costs SCORE_SPEEDLIMIT
		// on each check.
		if (rcc.speed > speedLimit + 10)
		{
			player.score.events.Push(ScoreController.Event.Create(-ScoreController.SCORE_SPEEDLIMIT, "-" + ScoreController.SCORE_SPEEDLIMIT + " XP " + Localizator.Instance().GetString(LANG.Key.SPEED_LIMIT) + "!"));
		}
	}

}
