/// <summary>
/// Five dialog outcomes with explicit values 0 to 4, YES first.
/// </summary>
public enum IOSDialogResult  {
	YES      =  0,
	NO       =  1,
	RATED    =  2,
	REMIND   =  3,
	DECLINED =  4
}
