/*
 * Collects the names that Em8940's motions and scripts use, in two forms. Event action states and
 * user variables are makeHash numbers computed once on first use. Global variables are kept as the
 * text itself, so renaming one of those strings changes which variable is found.
 */
namespace app
{
    /// <summary>
    /// Hashed event action states and motion variables of Em8940; each value is makeHash of its own name,
    /// but the global FSM variables, which GameManager finds by name, hold the name itself.
    /// </summary>
    public static class Em8940Hash
    {
        public static class EventActionState
        {
            public static readonly uint LastBossFinishApproaching1 = MotionDelegate.makeHash("LastBossFinishApproaching1");
            public static readonly uint LastBossFinishApproaching2 = MotionDelegate.makeHash("LastBossFinishApproaching2");
            public static readonly uint LastBossFinishApproaching3 = MotionDelegate.makeHash("LastBossFinishApproaching3");
            public static readonly uint LastBossFinishDead = MotionDelegate.makeHash("LastBossFinishDead");
            public static readonly uint LastBossFootWork = MotionDelegate.makeHash("LastBossFootWork");
        }
        /// <summary>
        /// Plain const strings, so they can serve in switch cases and attribute arguments, which
        /// the hashed fields cannot.
        /// </summary>
        public static class GlobalVar
        {
            public const string bFootWorkEnd = "bFootWorkEnd";
            public const string bLastBossPlayerDead = "bLastBossPlayerDead";
            public const string bToApproach3 = "bToApproach3";
            public const string uFaceDamageCount = "uFaceDamageCount";
        }
        public static class UserVar
        {
            /// <summary>
            /// Five separate damage flags, each hashed on its own. There is no array, so another
            /// flag means another field.
            /// </summary>
            public static readonly uint bDamageH1 = MotionDelegate.makeHash("bDamageH1");
            public static readonly uint bDamageH2 = MotionDelegate.makeHash("bDamageH2");
            public static readonly uint bDamageH3 = MotionDelegate.makeHash("bDamageH3");
            public static readonly uint bDamageH4 = MotionDelegate.makeHash("bDamageH4");
            public static readonly uint bDamageH5 = MotionDelegate.makeHash("bDamageH5");
            public static readonly uint bLastBossDead = MotionDelegate.makeHash("bLastBossDead");
            public static readonly uint bStartTentacleLoop = MotionDelegate.makeHash("bStartTentacleLoop");
        }
    }
}
