/// <summary>
/// Two match kinds: TurnBased is 0 and the default, RealTime 1.
/// </summary>
public enum GK_MatchType  {
	TurnBased,
	RealTime
}
