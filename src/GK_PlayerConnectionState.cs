/// <summary>
/// Three connection states, where Unknown is 0, so unset values read Unknown.
/// </summary>
public enum GK_PlayerConnectionState {
	Unknown,
	Connected,
	Disconnected
}
