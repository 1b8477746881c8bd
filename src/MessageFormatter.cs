/*
 * Formats a whole number of seconds as zero-padded minutes and seconds; for example, 125 becomes
 * 02:05 and 600 becomes 10:00.
 */
using UnityEngine;

public class MessageFormatter
{
	public static string FormatLevelTime (int seconds) {
		int m = seconds/60;
		int s = seconds%60;
		string sMinutes = string.Empty;
		string sSeconds = string.Empty;
		if (m < 10) {
			sMinutes = "0" + m;
		} else {
			sMinutes = string.Empty + m;
		}
		if (s < 10) {
			sSeconds = "0" + s;
		} else {
			sSeconds = string.Empty + s;
		}

		return sMinutes + ":" + sSeconds;
	}
}
