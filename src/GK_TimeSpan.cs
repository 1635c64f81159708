/// <summary>
/// Three time ranges with explicit values 0 to 2, TODAY first.
/// </summary>
public enum GK_TimeSpan {
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}
