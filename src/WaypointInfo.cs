/*
 * Turn flags BlinkerController reads from the follower's current target node.
 */
using UnityEngine;

public class WaypointInfo : MonoBehaviour
{
	public bool leftTurn;
	public bool rightTurn;
}
