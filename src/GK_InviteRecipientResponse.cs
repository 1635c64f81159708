/// <summary>
/// Six invite responses numbered 0 to 5, with Accepted as default.
/// </summary>
public enum GK_InviteRecipientResponse {
	Accepted,
	Declined,
	Failed,
	Incompatible,
	UnableToConnect,
	NoAnswer
}
