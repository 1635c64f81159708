namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore is 0 and the default; values are set explicitly.
		/// </summary>
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2,
	}
}
