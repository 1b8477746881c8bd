/*
 * Shows the target on the minimap, clamped to a 60-unit radius around the player when it is
 * farther away; a target 100 units east is drawn 60 units east of the player.
 */
using UnityEngine;

public class TargetIndicator : MonoBehaviour 
{
	public Transform player;
	public Transform target;
	
	private float minimapCameraRadius = 60.0f;
	
	void Update () {
		if (target == null || player == null) return;

		Vector3 playerDistance = new Vector3(target.position.x - player.position.x, 0.0f, target.position.z - player.position.z);
		if (playerDistance.magnitude > minimapCameraRadius) {
			Vector3 p = player.position + Vector3.ClampMagnitude(playerDistance, minimapCameraRadius);
			transform.position = new Vector3(p.x, PlayerIndicator.INDICATOR_HEIGHT, p.z);
		} else {
			transform.position = new Vector3(target.position.x, PlayerIndicator.INDICATOR_HEIGHT, target.position.z);
		}
	}
}
