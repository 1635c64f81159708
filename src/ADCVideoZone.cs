/// <summary>
/// Pairs a zone id with a video zone type, both set by the constructor.
/// </summary>
public class ADCVideoZone {
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType){
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}
