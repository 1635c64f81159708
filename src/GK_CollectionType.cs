/// <summary>
/// Explicit values make FRIENDS 0, so it is the default, not GLOBAL.
/// </summary>
public enum GK_CollectionType {
	GLOBAL = 1,
	FRIENDS = 0
}
