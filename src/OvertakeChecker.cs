/*
 * Rewards overtaking with the left indicator through a small state machine. A forward raycast hit
 * on layermask within frontDistance moves IDLE to DETECTED_FRONT_VEHICLE and starts a timer that
 * returns to IDLE after resetTime seconds. A rightward hit within rightDistance while in that
 * state scores the overtake if the left indicator came on during detection, then returns to IDLE.
 * Removed in free ride.
 */
using UnityEngine;
using System.Collections;

public class OvertakeChecker : MonoBehaviour {

	public const bool DEBUG = false;

	private Transform 					radar;
	public LayerMask 					layermask;
	private PlayerController 			playerController;

	public float 						frontDistance = 10f;
	public float 						rightDistance = 10f;
	public float 						resetTime = 5f;

	public State 						state;
	private bool 						blinkerOk; 

	private void Awake() 
	{
		if (MainMenuController.GAME_MODE == MainMenuController.GameMode.FREE_RIDE)
		{
			Destroy(this);
		}
	}

	void Start () 
	{
		radar = this.transform;
		playerController 		= GetComponent<PlayerController>();
	}
	
	// FSM
	void Update () 
	{
		UpdateState();
		CheckBlinkerUsage();
	}

	private void UpdateState()
	{
		if (state == State.IDLE)
		{
			if (Physics.Raycast(radar.position, radar.forward, frontDistance, layermask))
			{
				state = State.DETECTED_FRONT_VEHICLE;
				blinkerOk = false;
				LogI("state changed: " + state);
				// Stopping old coroutines first keeps one reset timer running, so a timer left
				// over from an earlier overtake cannot cut this detection short.
				StopAllCoroutines();
				StartCoroutine(ResetState());
			}
		}
		else if (state == State.DETECTED_FRONT_VEHICLE)
		{
			if (Physics.Raycast(radar.position, radar.right, rightDistance, layermask))
			{
				state = State.OVERTAKING;
				LogI("state changed: " + state);

				if (blinkerOk)
				{
					playerController.score.events.Push(ScoreController.Event.Create(ScoreController.SCORE_OVERTAKING, "+" + ScoreController.SCORE_OVERTAKING + " XP " + Localizator.Instance().GetString(LANG.Key.OVERTAKE_BLINKER) + "!"));
				}
				else
				{
					Log.i("Overtake done without blinkers");
				}

				state = State.IDLE;
				LogI("state changed: " + state);
			}
		}
		else
		{
			state = State.IDLE;
		}
	}

	private void CheckBlinkerUsage()
	{
		if (blinkerOk)
		{
			return;
		}

		if (state == State.DETECTED_FRONT_VEHICLE)
		{
			// Once the left indicator is seen, blinkerOk stays true until the next front detection
			// clears it.
			if (playerController.rcc.indicatorsOn == RCC_CarControllerV3.IndicatorsOn.Left)
			{
				blinkerOk = true;
			}
		}
	}

	private IEnumerator ResetState()
	{
		yield return new WaitForSeconds(resetTime);
		state = State.IDLE;
	}

	private void LogI(string m)
	{
	}

	public enum State
	{
		IDLE = 0,
		DETECTED_FRONT_VEHICLE = 1,
		OVERTAKING = 2
	}
}
