/*
 * Captures a traffic car's pose at Awake, before any spawning moves it, so
 * HighwayTrafficController can park it back there when taking it off the road.
 */
using UnityEngine;

public class HighwayTrafficVehicleInfo : MonoBehaviour {

	public Vector3 parkedPosition;
	public Quaternion parkedRotation;

	void Awake () {
		parkedPosition = transform.position;
		parkedRotation = transform.rotation;
	}
}
