/*
 * Tracks the player car along a looped chain of waypoints, taken from the children of path in
 * order, and keeps a wrong-direction blocker a fixed number of waypoints behind it. Start caches
 * the waypoints. Initialize, triggered by the start marker, finds the car, applies the mode's
 * speed limit and seeds the current waypoint. From then on, Update advances progress each frame,
 * and isReady also gates HighwayTrafficController.
 */
using UnityEngine;

public class HighwayGameController : MonoBehaviour {

	public Material skybox;

	public RCC_CarControllerV3 player;
	public Transform path;
	public GameObject wrongDirectionBlock;

	[Header("Calculated Params")]
	public int currentWP;
	/// <summary>
	/// An unwrapped counter that keeps growing past the waypoint count across laps; currentWP is
	/// this value modulo the count.
	/// </summary>
	public int currentWPNoMod;

	private Transform[] waypoints;
	[HideInInspector]
	public bool isReady;
	private int wpCount;
	private Vector3 directionToWaypoint;

	[Header("Waypoint params")]
	public float wpSwitchRadius = 5f;
	public int directionBlockWPDistance = 4;

	void Start () {
		RenderSettings.skybox = skybox;
		waypoints = new Transform[path.childCount];
		wpCount = waypoints.Length;
		for(int i=0; i<wpCount; i++) {
			waypoints[i] = path.GetChild(i);
		}
	}

	public void Initialize() {
		// Later start-marker hits are ignored.
		if(isReady) return;

		player = FindObjectOfType<RCC_CarControllerV3>();
		switch(MainMenuController.GAME_MODE) {
		case MainMenuController.GameMode.CAREER: 
			player.GetComponent<SpeedLimitDetector>().speedLimit = 100;
			FindObjectOfType<GameController>().speedLimit.text = "100";
			player.gameObject.AddComponent(typeof(HighwayCheckpointDetector));
			break;
		case MainMenuController.GameMode.MULTIPLAYER:
			player.GetComponent<SpeedLimitDetector>().speedLimit = 100;
			FindObjectOfType<GameController>().speedLimit.text = "100";
			player.gameObject.AddComponent(typeof(HighwayCheckpointDetector));
			break;
		case MainMenuController.GameMode.FREE_RIDE: 
			FindObjectOfType<GameController>().speedLimit.transform.parent.gameObject.SetActive(false);
			break;
		}
			
		// Progress starts one waypoint past the closest one, and the unwrapped counter starts one
		// further.
		currentWP = FindClosestWP() + 1;
		currentWPNoMod = currentWP + 1;
		isReady = true;
	}

	void Update() {
		if(!isReady) return;

		UpdateCurrentWP();
		// With 40 waypoints, current waypoint 2 and a distance of 4, the blocker sits at waypoint
		// 38.
		int idx = HighwayUtils.GetCircularIndex(wpCount, currentWP, -directionBlockWPDistance);
		wrongDirectionBlock.transform.position = waypoints[idx].position;
	}

	int FindClosestWP () {
		var count = waypoints.Length;
		var closest = 0;
		Vector3 diff;
		float smallestDist = float.PositiveInfinity; 
		for(var index = 0; index < count; index++) {
			diff = waypoints[index].position - player.transform.position;
			float sqrDist = diff.sqrMagnitude;
			if(sqrDist < smallestDist){
				closest = index;
				smallestDist = sqrDist;
			}
		}
		return closest;
	}

	void UpdateCurrentWP() {
		int res = 0, resNoMod = 0;
		float sqrDist = float.PositiveInfinity;
		int idx = 0;
		// Only the five waypoints from the unwrapped counter onward are checked, so progress never
		// moves backward. With a counter of 41 and 40 waypoints, it checks indices 1 to 5 and
		// keeps the unwrapped values 41 to 45.
		for(int i=currentWPNoMod; i<currentWPNoMod+5; i++) {
			idx = i % wpCount;
			directionToWaypoint = (waypoints[idx].position - player.transform.position);
			float newSqrDist = directionToWaypoint.sqrMagnitude;
			if(newSqrDist < sqrDist) {
				res = idx;
				resNoMod = i;
				sqrDist = newSqrDist;
			}
		}
		currentWP = res;
		currentWPNoMod = resNoMod;
	}

	int GetLastWP() {
		if(currentWP == 0) {
			// Wraps to the last waypoint when the current one is the first.
			return waypoints.Length -1;
		} else {
			return currentWP - 1;
		}
	}

}
