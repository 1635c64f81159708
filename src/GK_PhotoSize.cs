/// <summary>
/// Two photo sizes, where the small size is 0 and the default.
/// </summary>
public enum GK_PhotoSize {
	GKPhotoSizeSmall,
	GKPhotoSizeNormal		
}
