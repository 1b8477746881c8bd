/*
 * Pools highway traffic. Cars under vehiclesHolder start parked in the passive list. Generate
 * places a random parked car on one of the paths a few waypoints ahead of the player, at random 1
 * to 2 second gaps, up to 15 at a time. Delete parks again any car that drifts too far ahead of or
 * behind the player. Both steps run only after HighwayGameController is ready.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HighwayTrafficController : MonoBehaviour {

	private const bool DEBUG = false;

	public Transform vehiclesHolder;
	public Transform[] paths;


	private HighwayGameController gameController;

	public List<PathFollower> activeVehicles;
	[HideInInspector]
	public List<PathFollower> pasiveVehicles;

	/// <summary>
	/// Kept equal to activeVehicles.Count; every add or remove updates both.
	/// </summary>
	private int activeVehiclesCount;
	private float lastGenerationTime;
	private int pathWPCount;

	private int maxActiveVehicles = 15;
	private int generationFWDistanceWP = 3;
	private int deleteFWDistanceWP = 20;
	private int deleteBWDistanceWP = 2;
	private float minGenTimeDelta = 1f;
	private float maxGenTimeDelta = 2f;

	void Awake () {
		gameController = GetComponent<HighwayGameController>();
	}

	void Start () {
		activeVehicles = new List<PathFollower>();
		pasiveVehicles = new List<PathFollower>();

		for(int i=0, cnt = vehiclesHolder.childCount; i < cnt; i++) {
			Transform vehicle = vehiclesHolder.GetChild(i);
			pasiveVehicles.Add(vehicle.GetComponent<PathFollower>());
		}
		// The waypoint count of the first path is used for every path.
		pathWPCount = paths[0].childCount;
	}


	void Update() {
		if(!gameController.isReady) return;

		Generate();
		Delete();
	}

	void Generate() {
		// The random threshold is drawn again every frame, and a car spawns as soon as one draw is
		// below the elapsed time. The wait therefore falls between 1 and 2 seconds, but leans
		// toward the shorter end.
		if(Time.time < lastGenerationTime + UnityEngine.Random.Range(minGenTimeDelta, maxGenTimeDelta)) return;
		if(activeVehiclesCount >= maxActiveVehicles) return;
		
		int vehicleIndex = UnityEngine.Random.Range(0, pasiveVehicles.Count);

		// The spawn waypoint is the player's current waypoint plus 3, wrapped around the loop.
		int generateSuitableForWP = HighwayUtils.GetCircularIndex(pathWPCount, gameController.currentWP, generationFWDistanceWP);
		int generatedPathIndex = generatePathIndex();

		// The spawn is refused if any car on the chosen path is within two waypoints of the spawn
		// point; spawning at 10 is blocked by cars at 8 to 12. This comparison does not wrap.
		for(int j=0; j<activeVehiclesCount; j++) {
			PathFollower pl = activeVehicles[j];
			if(pl.pathIndex == generatedPathIndex && pl.GetCurrentPoint() >= generateSuitableForWP - 2 && 
				pl.GetCurrentPoint() <= generateSuitableForWP + 2) {
				Log("not available space");
				return;
			}
		}


		PathFollower vehicle = pasiveVehicles[vehicleIndex];

		Log("adding " + vehicle.transform.name);
		AddVehicleToPath(vehicle, generatedPathIndex, generateSuitableForWP);
		activeVehicles.Add(vehicle);
		pasiveVehicles.RemoveAt(vehicleIndex);

		activeVehiclesCount++;
		lastGenerationTime = Time.time;
	}

	void AddVehicleToPath(PathFollower vehicle, int pathIndex, int wp) {
		Log("initializing " + vehicle.name + " at " + wp);

		vehicle.transform.position = paths[pathIndex].GetChild(wp).position;
		vehicle.transform.rotation = paths[pathIndex].GetChild(wp).rotation;

		TrafficVehicleController vehicleController = vehicle.GetComponent<TrafficVehicleController>();
		// Only cars on path 0 react to speed limits.
		vehicleController.detectSpeedLimit = pathIndex == 0;
		vehicleController.minSpeedOnDetection = 20f;
		vehicleController.radarEnabled = true;
		vehicleController.enabled = true;
		// The car heads toward the waypoint after the one it was placed on.
		vehicle.startPoint = (wp + 1) %  pathWPCount;
		vehicle.pathIndex = pathIndex;
		// Base speeds are 100, 120 and 140 for paths 0, 1 and 2, and the clamp caps them at 200.
		vehicle.speed = PathFollower.RCCToTrafficSpeed(Mathf.Clamp(100 + pathIndex*20, 100, 200));
		// Path 2 and any higher path are driven in reverse.
		vehicle.reverse = pathIndex > 1;
		vehicle.path = paths[pathIndex].GetComponent<PathController>();
		vehicle.StartMove();
	}


	void Delete() {
		int playerCurrentWP = gameController.currentWPNoMod;
		for(int i=0; i<activeVehiclesCount; i++) {
			var pathFollower = activeVehicles[i];

			// Uses unwrapped indices: with the player at 50, cars past 70 or below 48 are parked.
			if(pathFollower.GetCurrentPointNoMod() > playerCurrentWP + deleteFWDistanceWP ||
				pathFollower.GetCurrentPointNoMod() < playerCurrentWP - deleteBWDistanceWP) {

				Log("removing vehicle. current point=" + pathFollower.GetCurrentPoint() + "vs playerCurrent=" + playerCurrentWP);

				pathFollower.Stop();

				TrafficVehicleController controller = pathFollower.GetComponent<TrafficVehicleController>();
				controller.radarEnabled = false;
				controller.enabled = false;

				// parking vehicle
				HighwayTrafficVehicleInfo info = pathFollower.GetComponent<HighwayTrafficVehicleInfo>();
				pathFollower.transform.position = info.parkedPosition;
				pathFollower.transform.rotation = info.parkedRotation;

				pasiveVehicles.Add(pathFollower);
				activeVehicles.RemoveAt(i);
				activeVehiclesCount--;
				// RemoveAt shifts the next car into slot i, so the loop steps back to avoid
				// skipping it.
				i--;
			}
		}
	}

	int generatePathIndex() {
		var r = UnityEngine.Random.Range(0, 100);
		// Gives 45% path 0, 45% path 1 and 10% path 2. Random.Range with ints excludes 100, so the
		// final return is never reached.
		if(0 <= r && r < 45) {
			return 0;
		} else if(45 <= r && r < 90) {
			return 1;
		} else if(90 <= r && r < 100) {
			return 2;
		}
		return 0;
	}

	void Log(string message) {
		// DEBUG is a false constant, so nothing is logged.
		if(DEBUG) {
			Debug.Log(message);
		}
	}
}
