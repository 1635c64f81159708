/// <summary>
/// Three zone types: None is 0 and therefore the default value.
/// </summary>
public enum ADCVideoZoneType {
	None,
	Interstitial,
	V4VC
}
