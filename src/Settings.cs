/*
 * Reads the steering and transmission choices from saved preferences. Steering comes back only as
 * ARROWS or TILTING, never as the other two values, and transmission defaults to automatic when
 * nothing is stored.
 */
using UnityEngine;

public static class Settings {
	public const string PREFS_TRANSMISSION = "prefs_transmission";

	public enum Steering {TILTING, STEERING_WHEEL, ARROWS, JOYSTICK}
	public enum Transmission {AUTOMATIC, MANUAL}

	public static Steering GetSteeringType() {
		return UISteeringOption.Load() == UISteeringOption.Option.ARROWS ? Steering.ARROWS : Steering.TILTING;
	}

	public static Transmission GetTransmissionType() {
		return (Transmission)PrefsHelper.GetInt(PREFS_TRANSMISSION, (int)Transmission.AUTOMATIC);
	}
}
