/*
 * Holds one speed, 30 unless set in the Inspector, and does nothing by itself.
 */
using UnityEngine;

public class TrafficSlowDown : MonoBehaviour {

	public float speed = 30;
}
