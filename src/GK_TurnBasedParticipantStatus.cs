/// <summary>
/// Six participant statuses numbered 0 to 5, with Unknown as default.
/// </summary>
public enum GK_TurnBasedParticipantStatus {
	Unknown,
	Invited,
	Declined,
	Matching,
	Active,
	Done
}
