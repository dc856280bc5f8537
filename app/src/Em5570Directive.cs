using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em5570, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// A fresh instance stands in when no directive is set, so its defaults are the values the
    /// think falls back to: 20 bugs orbiting 0.5 to 1 from the centre, updated in one group.
    /// </summary>
    [Serializable]
    public class Em5570Directive : EnemyDirective
    {
        [Serializable]
        public class CommonParam
        {
            [DataMember] public int FollowBugNum = 20;
            [DataMember] public int AttackBugNum;
            [DataMember] public float FollowBugDistMin = 0.5f;
            [DataMember] public float FollowBugDistMax = 1f;
            [DataMember] public vec3 FollowOffsetMin;
            [DataMember] public vec3 FollowOffsetMax;
            /// <summary>
            /// Orbit speed range in radians per second.
            /// </summary>
            [DataMember] public float MoveSpeedMin;
            [DataMember] public float MoveSpeedMax;
            /// <summary>
            /// Number of updater groups the bugs are split into.
            /// </summary>
            [DataMember] public int SplitUpdateNum = 1;
            /// <summary>
            /// A bug's orbit position is recalculated once in this many frames.
            /// </summary>
            [DataMember] public int SplitFollowPosUpdateNum = 1;
        }

        [DataMember] public CommonParam MyCommonParam = new CommonParam();
    }
}
