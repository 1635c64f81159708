/// <summary>
/// Two image formats, where PNG is 0 and the default.
/// </summary>
public enum IOSGalleryLoadImageFormat {
	PNG,
	JPEG
}
