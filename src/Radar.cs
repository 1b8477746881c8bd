using UnityEngine;
using System.Collections.Generic;

// Trigger in front of a traffic car: speed of the slowest vehicle inside it (traffic units, -1 when
// none) and whether a pedestrian stands in it. With no vehicle left in it, its car may go on.
public class Radar : MonoBehaviour 
{
	public float frontVehicleSpeed = -1;
	public bool pedestrianDetected;

	private TrafficVehicleController vehicle;
	private List<Collider> inside = new List<Collider>();

	private void Start()
	{
		vehicle = GetComponentInParent<TrafficVehicleController>();
	}

	private void Update()
	{
		inside.RemoveAll(c => c == null || !c.gameObject.activeInHierarchy);

		frontVehicleSpeed = -1;
		pedestrianDetected = false;

		foreach (Collider other in inside)
		{
			float speed = -1;

			if (other.tag == TrafficVehicleController.TAG)
			{
				speed = other.GetComponent<PathFollower>().GetSpeed();
			}
			else if (other.tag == PlayerController.TAG)
			{
				speed = PathFollower.RCCToTrafficSpeed(Mathf.Abs(other.GetComponent<RCC_CarControllerV3>().speed));
			}
			else if (other.tag == "pedestrian")
			{
				pedestrianDetected = true;
			}

			if (speed >= 0 && (frontVehicleSpeed < 0 || speed < frontVehicleSpeed))
			{
				frontVehicleSpeed = speed;
			}
		}

		if (frontVehicleSpeed < 0 && vehicle != null)
		{
			vehicle.vehicleInFront = false;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (vehicle != null && other.gameObject == vehicle.gameObject)
		{
			return;
		}

		if (!inside.Contains(other))
		{
			inside.Add(other);
		}
	}

	private void OnTriggerExit(Collider other)
	{
		inside.Remove(other);
	}
}
