/*
 * Names em2100 motion numbers as constants in three groups: motion bank IDs, bank type values, and
 * individual motion numbers. In the last group, the talk motions are numbered from 50 and
 * Vigilance is 100.
 */
using System;

namespace app
{
    public class Em2100MotionBank
    {
        public class ID
        {
            public const uint Base = 0;
            public const uint Move = 1;
            public const uint MoveFast = 2;
            public const uint MoveSlow = 3;
            public const uint Override = 5;
        }

        public class Type
        {
            public const uint Base = 1;
            public const uint Jog = 4;
        }
    }

    /// <summary>
    /// Motion numbers are plain unsigned constants, grouped with gaps between the base, talk and
    /// vigilance ranges.
    /// </summary>
    public class Em2100MotionNo
    {
        public const uint Scared = 0;
        public const uint Darkness = 1;
        public const uint WallWalk = 2;
        public const uint Headache = 3;

        public const uint Talk01 = 50;
        public const uint Talk02 = 51;
        public const uint Talk03 = 52;
        public const uint Talk04 = 53;
        public const uint Vigilance = 100;
    }
}
