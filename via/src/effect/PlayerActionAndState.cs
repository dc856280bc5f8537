/*
 * Declares the effect player's action commands and state values. PlayerAction counts up from Idle
 * = 0. PlayerState does the same up to Restart = 6, then fixes Error, Malformed and Save at 7, 8
 * and 9.
 */
using System.Runtime.CompilerServices;

namespace via.effect
{
    [via.attribute.NativeType]
    public enum PlayerAction
    {
        Idle = 0,
        Start,
        Kill,
        Finish,
        Pause,
        Resume,
        Step,
        Play,
        Stop,
        Fade_Stop,
    }

    [via.attribute.NativeType]
    public enum PlayerState
    {
        Idle = 0,
        Start,
        Running,
        ForceStop,
        Finish,
        Finished,
        Restart,
        Error = 7,
        Malformed = 8,
        Save = 9,
    }
}
