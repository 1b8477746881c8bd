using UnityEngine;

public class HighwayGameMarker : MonoBehaviour {

	private HighwayGameController highwayGameController;
	private GameController gameController;

	public enum Type {
		/**
		 * this marker detects start of the game.
		 * when active, game scene will attach all generation-related scripts
		 * to control flow of the game
		 **/
		GAME_START,
		/**
		 * marker showing that player skipped checkpoint on first waypoint
		 * while started from another route.
		 * in such case there are markers of such type at each route at
		 * start WP.
		 * if player passes such marker - he will be awarded with game over
		 * reason, that states: You did not pass last-but-one checkpoint :(
		 **/
		GAME_OVER,
		/**
		 * marker showing, that player is currently driving along route
		 * in wrong direction
		 **/
		WRONG_DIRECTION
	};

	public Type type;

	void Awake() {
		highwayGameController = FindObjectOfType<HighwayGameController>();
		gameController = FindObjectOfType<GameController>();
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == PlayerController.TAG) {
			if(type == Type.GAME_START) {
				highwayGameController.Initialize();
			}
			if(type == Type.GAME_OVER) {
				gameController.LevelFailed(Localizator.Instance().GetString(LANG.Key.NOT_FOLLOWING_INSTRUCTIONS), -50);
			} else if(type == Type.WRONG_DIRECTION) {
				gameController.LevelFailed(Localizator.Instance().GetString(LANG.Key.WRONG_DIRECTION), -100);
			}
		}
	}
}
