/*
 * Other scripts push Event objects onto the public stack. Each Update pops every queued event,
 * adds its xp to the running total, counts a negative one as a violation and shows its message in
 * red or green. In career mode each frame then ends with a finish check that looks up the player
 * and the finish colliders in the scene.
 */
using UnityEngine;
using System.Collections.Generic;

// Sits beside GameController: shows and sums the score events that the detectors push, and in
// career mode completes the level once the player's car stands still in an active finish.
public class ScoreController : MonoBehaviour {

	public const int SCORE_SEATBELT = 50;
	public const int SCORE_RED_CROSSING = 100;
	public const int SCORE_INSTRUCTION = 50;
	public const int SCORE_BLINKER = 50;
	public const int SCORE_SPEEDLIMIT = 50;
	public const int SCORE_OVERTAKING = 100;
	public const int SCORE_CHECKPOINT = 100;

	/// <summary>
	/// The car's absolute speed must be below this to count as standing: 0.4 counts, 0.5 does not.
	/// </summary>
	public const float STANDING_SPEED = 0.5f;

	public class Event {
		public int xp;
		public string message;

		public static Event Create(int xp, string message) {
			Event e = new Event();
			e.xp = xp;
			e.message = message;
			return e;
		}
	}

	public int xp;
	public int violationCount;
	/// <summary>
	/// Popped newest first, so several events pushed in one frame are shown in reverse order.
	/// </summary>
	public Stack<Event> events = new Stack<Event>();

	private UIEventMessage eventMessage;

	void Start () {
		eventMessage = GetComponent<UIEventMessage>();
	}

	void Update () {
		while(events.Count > 0) {
			Event e = events.Pop();
			xp += e.xp;
			// Only negative xp counts as a violation and shows red; zero xp counts as neither and
			// shows green.
			if(e.xp < 0) {
				violationCount++;
			}
			eventMessage.Show(e.message, e.xp < 0 ? UIEventMessage.RED : UIEventMessage.GREEN);
		}

		if(MainMenuController.GAME_MODE == MainMenuController.GameMode.CAREER) {
			CheckFinish();
		}
	}

	void CheckFinish() {
		PlayerController player = FindObjectOfType<PlayerController>();
		// Without a player or its car the check stops. Reversing also counts as moving, because
		// the absolute speed is compared.
		if(player == null || player.rcc == null || Mathf.Abs(player.rcc.speed) >= STANDING_SPEED) {
			return;
		}
		foreach(FinishCollider finish in FindObjectsOfType<FinishCollider>()) {
			// The first active finish found completes the level, and the return keeps
			// LevelCompleted to one call in a frame.
			if(finish.isActive) {
				GetComponent<GameController>().LevelCompleted();
				return;
			}
		}
	}
}
