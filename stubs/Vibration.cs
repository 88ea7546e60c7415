// Stand-in for the phone's vibrator (Vibration.Vibrate), a device: it keeps what was asked.
public static class Vibration {
	/// <summary>
	/// Host side: the length of the last vibration asked, in milliseconds.
	/// </summary>
	public static long lastMilliseconds;

	public static void Vibrate(long milliseconds) {
		lastMilliseconds = milliseconds;
	}
}
