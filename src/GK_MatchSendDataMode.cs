/// <summary>
/// Two send modes, where RELIABLE is 0 and therefore the default.
/// </summary>
public enum GK_MatchSendDataMode {
	RELIABLE, 
	UNRELIABLE 
}
