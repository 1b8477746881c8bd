/*
 * Free-ride-only minimap marker that sits on its target or at the map edge toward it, and copies
 * the player marker's rotation.
 */
using UnityEngine;

public class POI : MonoBehaviour 
{
	public Transform target;
	private PlayerIndicator _playerIndicator;
	private Vector3 _playerDistance;

	private float stickyDistanceTreshold = 20000f;
	
	void Awake ()
	{
		if (MainMenuController.GAME_MODE != MainMenuController.GameMode.FREE_RIDE) {
			Destroy (gameObject);
			return;
		}

		_playerIndicator = FindObjectOfType<PlayerIndicator>();
	}
	
	void Update () {
		if (_playerIndicator != null && _playerIndicator.player) {
			UpdateRotation();
			UpdatePosition();
			_playerDistance = new Vector3(target.position.x - _playerIndicator.player.position.x, 0.0f, target.position.z - _playerIndicator.player.position.z);
		}
	}

	void UpdateRotation () {
		transform.rotation = _playerIndicator.transform.rotation;
	}

	void UpdatePosition() {
		// Uses the distance stored last frame, which is zero on the first frame and puts the
		// marker on the target. Under 60 units the marker sits on the target. Between 60 units and
		// a squared distance of 20000 it is clamped 60 units toward the target; beyond that it is
		// left where it was.
		if (_playerDistance.sqrMagnitude < stickyDistanceTreshold) {
			if (_playerDistance.sqrMagnitude > 3600) {
				Vector3 p = _playerIndicator.player.transform.position + Vector3.ClampMagnitude(_playerDistance, 60);
				transform.position = new Vector3(p.x, PlayerIndicator.INDICATOR_HEIGHT, p.z);
			} else {
				transform.position = new Vector3(target.position.x, PlayerIndicator.INDICATOR_HEIGHT, target.position.z);
			}
		}
	}
}
