/// <summary>
/// Four int-backed repeat modes, where Default is 0 and None is 1.
/// </summary>
public enum MP_MusicRepeatMode: int {
    Default,
    None,
    One,
    All
}
