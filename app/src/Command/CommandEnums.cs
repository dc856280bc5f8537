/*
 * Declares input command enums: analog buttons, command kinds, platform flags, stick directions,
 * sticks and threshold comparisons.
 */
using System;
using via;

namespace app.Command
{
    public enum AnalogButtonType : int
    {
        LT = 0,
        RT = 1,
    }
    public enum CommandType : int
    {
        ButtonTrigger = 0,
        ButtonDown = 1,
        ButtonRelease = 2,
        AnalogButton = 3,
        Stick = 4,
        AnyCommandNotSatisfied = 5,
        NecessaryCommand = 6,
        NotSatisfiedCommand = 7,
        FlickStick = 8,
        Platform = 9,
    }
    /// <summary>
    /// A [Flags] uint with one bit per platform, so values combine, for example PS4 | PC is 5. None
    /// is 0, so testing None with &amp; always gives 0.
    /// </summary>
    [Flags] public enum PlatformType : uint
    {
        None = 0,
        PS4 = 1 << 0,
        XboxOne = 1 << 1,
        PC = 1 << 2,
        PSVitaRemotePlay = 1 << 3,
        PSVR = 1 << 4,
    }
    /// <summary>
    /// Values 0 to 5 pair each axis mode with its inverse. 6 to 9 are four directions from up
    /// clockwise, and 10 to 17 are eight directions from up clockwise.
    /// </summary>
    public enum StickDirectionType : int
    {
        All = 0,
        AllInverse = 1,
        Vertical = 2,
        VerticalInverse = 3,
        Horizontal = 4,
        HorizontalInverse = 5,
        NearUp = 6,
        NearRight = 7,
        NearDown = 8,
        NearLeft = 9,
        Near8Up = 10,
        Near8UpRight = 11,
        Near8Right = 12,
        Near8DownRight = 13,
        Near8Down = 14,
        Near8DownLeft = 15,
        Near8Left = 16,
        Near8UpLeft = 17,
    }
    public enum StickType : int
    {
        Left = 0,
        Right = 1,
    }
    /// <summary>
    /// Only two comparisons exist, and neither includes equality by name.
    /// </summary>
    public enum ThresholdType : int
    {
        MoreThan = 0,
        LessThan = 1,
    }
}
