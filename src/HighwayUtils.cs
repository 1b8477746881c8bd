/*
 * Wraps a waypoint index shifted by delta into 0..wpCount-1. With 40 waypoints, current 2 and
 * delta -4, the result is -2 and then 38.
 */
using UnityEngine;

public class HighwayUtils {

	public static int GetCircularIndex(int wpCount, int currentWp, int delta) {
		if(delta >= 0) {
			return (currentWp + delta) % wpCount;
		} else {
			int x = currentWp + delta;
			if(x > 0) {
				return x % wpCount;
			} else {
				return (wpCount + x) % wpCount;
			}
		}
	}
}
