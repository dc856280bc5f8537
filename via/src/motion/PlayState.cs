/*
 * Three states from 0 to 2, plus upper-case aliases. PAUSED and PLAYING share their values with
 * Pause and Play, so they compare equal to them.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum PlayState : int
    {
        Play = 0,
        Pause,
        Stop,
        PLAY = Play,
        PAUSE = Pause,
        STOP = Stop,
        PAUSED = Pause,
        PLAYING = Play,
    }
}
