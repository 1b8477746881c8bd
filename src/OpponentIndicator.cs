/*
 * Keeps an opponent's minimap marker above the opponent at the shared marker height, lying flat
 * and turned with the opponent's heading.
 */
using UnityEngine;

public class OpponentIndicator : MonoBehaviour 
{
	public Transform opponent;

	void Update () {
		if (opponent == null) return;
		transform.position = new Vector3(opponent.position.x, PlayerIndicator.INDICATOR_HEIGHT, opponent.position.z);
		transform.rotation = Quaternion.Euler(new Vector3(90, opponent.rotation.eulerAngles.y, 0));
	}
}
