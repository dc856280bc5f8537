/*
 * Gives Em8100's motion parameter and event action state names as numbers. Each number is computed
 * once, on first use of the class, by MotionDelegate.makeHash, so callers compare numbers instead
 * of strings. They are static readonly rather than const because the value comes from a method
 * call.
 */
namespace app
{
    /// <summary>
    /// Hashed motion parameter and tag names of Em8100; each value is makeHash of its own name.
    /// </summary>
    public static class Em8100MotionHash
    {
        public static class Param
        {
            public static class Motion
            {
                /// <summary>
                /// Motion parameters, kept apart from the event tags below but hashed the same way.
                /// </summary>
                public static readonly uint AngleAttack = MotionDelegate.makeHash("AngleAttack");
                public static readonly uint DistanceAttack = MotionDelegate.makeHash("DistanceAttack");
            }
        }
        public static class Tag
        {
            public static class EventActionState
            {
                public static readonly uint JackEventFinish = MotionDelegate.makeHash("JackEventFinish");
                public static readonly uint JackEventFinishLoop = MotionDelegate.makeHash("JackEventFinishLoop");
                public static readonly uint JackEventFinishSuccess = MotionDelegate.makeHash("JackEventFinishSuccess");
                public static readonly uint JackEventOpenDoor = MotionDelegate.makeHash("JackEventOpenDoor");
                public static readonly uint JackEventStart = MotionDelegate.makeHash("JackEventStart");
                public static readonly uint TremorsEnd = MotionDelegate.makeHash("TremorsEnd");
                public static readonly uint TremorsStart = MotionDelegate.makeHash("TremorsStart");
            }
        }
    }
}
