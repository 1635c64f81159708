/// <summary>
/// TOP is 0, so an unset gravity means TOP.
/// </summary>
public enum iAdGravity{
	TOP,
	BOTTOM
}
