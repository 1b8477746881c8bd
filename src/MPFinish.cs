/*
 * Multiplayer-only finish set whose children are alternative parking spots; InitParkingIndex
 * activates one of them and points the TargetIndicator at it.
 */
using UnityEngine;

public class MPFinish : MonoBehaviour {
	private int parkingIndex;

	void Awake() {
		if (MainMenuController.GAME_MODE != MainMenuController.GameMode.MULTIPLAYER) {
			Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// The index wraps by child count; for example, 7 with 3 children selects child 1.
	/// </summary>
	public void InitParkingIndex(int index) {
		int p = index % transform.childCount;
		TargetIndicator ti = FindObjectOfType<TargetIndicator>();
		ti.target = transform.GetChild(p);
		for(int i=0, l=transform.childCount; i<l; i++) {
			transform.GetChild(i).gameObject.SetActive(i == p);
		}
	}

}
