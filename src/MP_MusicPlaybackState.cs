/// <summary>
/// Six playback states with explicit int values 0 to 5, Stopped first.
/// </summary>
public enum MP_MusicPlaybackState: int {
    Stopped = 0,
    Playing = 1,
    Paused = 2,
    MPMInterrupted = 3,    //playback is interrupted
    SeekingForward = 4,
    SeekingBackward = 5
}
