/// <summary>
/// Four int-backed shuffle modes, where Default is 0 and Off is 1.
/// </summary>
public enum MP_MusicShuffleMode : int {
    Default,
    Off,
    Songs,
    Albums
}
