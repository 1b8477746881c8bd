/*
 * Sound counts as off exactly when the level preferences do not report it on.
 */
using UnityEngine;

public static class SoundSettings {
	public static bool IsSoundOff() {
		return !LevelPrefsHelper.IsSoundOn();
	}
}
