/*
 * Keyboard hooks that push fake opponent events into MPController's update listener. F and C
 * report the opponent finishing, with the arguments true, 0 and false, 100; L reports the opponent
 * leaving the room.
 */
using UnityEngine;

public class GameStateTester : MonoBehaviour 
{
	void Start () {}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.F)) {
			MPController.Instance.updateListener.PlayerFinished("opponent", true, 0);
		}
		if (Input.GetKeyDown(KeyCode.C)) {
			MPController.Instance.updateListener.PlayerFinished("opponent", false, 100);
		}
		if (Input.GetKeyDown(KeyCode.L)) {
			MPController.Instance.updateListener.PlayerLeftRoom("opponent");
		}
	}
}
