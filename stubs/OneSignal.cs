// Stand-in for the push SDK's class OneSignal: only the nested types that OneSignalPlatform names,
// shaped from how it uses them.
/// <summary>
/// The push notification SDK's entry class.
/// </summary>
public class OneSignal {
	/// <summary>
	/// A log level, passed to SetLogLevel.
	/// </summary>
	public enum LOG_LEVEL {
	}

	/// <summary>
	/// Called with a received notification's JSON.
	/// </summary>
	public delegate void NotificationReceived(string jsonString);
}
