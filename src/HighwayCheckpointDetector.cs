/*
 * HighwayGameController adds this to the player car in career and multiplayer. Each trigger tagged
 * "checkpoint" the car enters pushes a checkpoint score event with a localized message.
 */
using UnityEngine;

public class HighwayCheckpointDetector : MonoBehaviour {

	public const string TAG_CHECKPOINT = "checkpoint";

	private PlayerController playerController;

	void Start () {
		playerController = GetComponent<PlayerController>();
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == TAG_CHECKPOINT) {
			playerController.score.events.Push(ScoreController.Event.Create(ScoreController.SCORE_CHECKPOINT, "+" + ScoreController.SCORE_CHECKPOINT + " XP " + Localizator.Instance().GetString(LANG.Key.CHECKPOINT) + "!"));
			// Only the Collider component is destroyed, so the same checkpoint cannot award points
			// twice.
			Destroy(other);
		}
	}
}
