/*
 * Drives an AI vehicle's PathFollower from its radar, traffic lights and trigger zones. Each frame
 * it refreshes the red-light flag for the gate entered, adapts speed to the vehicle ahead, then
 * stops or resumes the follower while a vehicle, red light or pedestrian blocks it. Sign triggers
 * set a reduced cruising limit and slowdown zones override speed until exit; limits are kept in
 * RCC units and converted to follower speed.
 */
using UnityEngine;
using System.Collections;

public class TrafficVehicleController : MonoBehaviour 
{

	public static string TAG = "traffic_vehicle";
	public static string TAG_STOP = "stop";
	public static string TAG_SLOWDOWN = "ai_slowdown";

	[HideInInspector]
	public PathFollower pathFollower;

	private Intersection currentIntersection;
	private int enterGate;

	[HideInInspector]
	public Radar radar;

	public bool vehicleInFront;
	public bool semaphoreRed;
	public bool detectSpeedLimit = true;
	public bool radarEnabled = true;

	[HideInInspector]
	public float minSpeedOnDetection = 9f;

	//speed limit detected from speed limit sign
	private float detectedSpeedLimit = 60;

	/// <summary>
	/// Seeded in Start from the follower's speed: 8 gives 8 / 0.21875, about 36.6.
	/// </summary>
	private float speedLimit = 60;

	public static bool DEBUG = false;

	void Start () 
	{
		tag = TAG;
		pathFollower 	= GetComponent<PathFollower>();
		radar = GetComponentInChildren<Radar>();

		speedLimit = PathFollower.ToRccSpeed(pathFollower.speed);
	}
	
	public virtual void Update () 
	{
		CheckSemaphore();
		DetectTraffic();
		ProcessCheckings();
	}

	private void DetectTraffic()
	{
		if (!radarEnabled)
		{
			return;
		}

		float frontVehicleSpeed = this.radar.frontVehicleSpeed;

		// A negative radar speed means nothing ahead, so the speed is left alone.
		if (frontVehicleSpeed < 0)
		{
			return;
		}

		// adjust speed
		SetSpeed(frontVehicleSpeed);

		// A stopped vehicle ahead zeroes the speed, lowers the resume limit to 90% of the last
		// sign's, and starts a one-second wait.
		if (frontVehicleSpeed == 0)
		{
			speedLimit = detectedSpeedLimit * 0.9f;
			pathFollower.speed = 0;
			StartCoroutine(WaitAndGo());
		}
	}

	private IEnumerator WaitAndGo()
	{	
		LogInfo("waiting a bit...");
		yield return new WaitForSeconds(1f);

		LogInfo("checking one more...");

		// The radar is sampled again after the wait; ProcessCheckings keeps the follower stopped
		// while this is true.
		this.vehicleInFront = radar.frontVehicleSpeed >= 0;

		LogInfo("go: " + !vehicleInFront);

		// Example: a limit of 36 becomes 36*28/128 = 7.875, and SetSpeed takes 90%, about 7.09,
		// which is raised to the minimum of 9.
		SetSpeed(PathFollower.RCCToTrafficSpeed(speedLimit));
	}
	
	private void CheckSemaphore()
	{
		if (!semaphoreRed)
		{
			return;
		}
		
		if (this.currentIntersection == null)
		{
			return;
		}
		
		// While red, the flag follows the gate's light, so a switch to green releases the car;
		// once false it stays false until the next gate entry.
		this.semaphoreRed = !this.currentIntersection.GATE[enterGate];
	}
	
	private void ProcessCheckings()
	{
		if (pathFollower.path == null)
		{
			return;
		}
		
		// Resume and Stop are called only on a change of state.
		if (!vehicleInFront && !semaphoreRed && !radar.pedestrianDetected)
		{
			if(!pathFollower.IsMoving())
				pathFollower.Resume();
		}
		else if (pathFollower.IsMoving())
		{
			pathFollower.Stop();
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == IntersectionDetector.TAG_INTERSECTION_GATE)
		{
			// The gate side comes from the car's own position rather than the nearest point on the
			// bounds.
			enterGate 	= IntersectionDetector.CalculateGateIndex(other, transform.position);
			this.currentIntersection = other.GetComponent<Intersection>();
			this.semaphoreRed = !this.currentIntersection.GATE[enterGate];
		}

		if (other.tag == SpeedLimit.TAG)
		{
			if (!detectSpeedLimit)
			{
				return;
			}

			SpeedLimit speedLimit = other.GetComponent<SpeedLimit>();

			if (speedLimit != null)
			{
				// slower speed limit
				this.speedLimit = (speedLimit.speedLimit > 30) ? speedLimit.speedLimit * 0.65f : speedLimit.speedLimit;
				// Signs above 30 are cut to 65% and then clamped to 30–130: a sign of 50 gives
				// 32.5, 20 gives 30, and 250 gives 130.
				this.speedLimit = Mathf.Clamp(this.speedLimit, 30, 130);

				detectedSpeedLimit = this.speedLimit;
				
				// adjust speed

				pathFollower.ChangeSpeed(PathFollower.RCCToTrafficSpeed(this.speedLimit));
			}
		}

		// AI Slow down
		if (other.tag == TAG_SLOWDOWN)
		{
			TrafficSlowDown slowDown = other.GetComponent<TrafficSlowDown>();

			if (slowDown != null)
			{
				pathFollower.ChangeSpeed(PathFollower.RCCToTrafficSpeed(slowDown.speed));
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag == IntersectionDetector.TAG_INTERSECTION_GATE)
		{
			this.currentIntersection = null;
			this.semaphoreRed = false;
		}

		if (other.tag == TAG_SLOWDOWN)
		{
			// Leaving a slowdown zone restores the cruising speed from the current limit.
			pathFollower.ChangeSpeed(PathFollower.RCCToTrafficSpeed(this.speedLimit));
		}
	}

	// sets speed to 90% of front vehicle speed
	// clamped between minSpeedOnDetection and 100
	private void SetSpeed(float speed)
	{
		// Example: 20 gives 18; 5 gives 4.5, raised to 9; 200 gives 180, capped at 100.
		pathFollower.speed = Mathf.Clamp(speed * 0.9f, minSpeedOnDetection, 100);
	}

	private void LogInfo(string message)
	{
		if (DEBUG)
			Debug.Log (message);
	}
}
