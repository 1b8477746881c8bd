/*
 * Tags its object so detectors recognise it as a speed limit sign.
 */
using UnityEngine;

public class SpeedLimit : MonoBehaviour {

	public static string TAG = "speed_limit";

	public int speedLimit = 50;

	private void Start () 
	{
		this.tag = TAG;
	}
}
