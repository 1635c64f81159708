/*
 * Holds a three-value status bar enum with explicit values 0 to 2.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2,
	}
}
