using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em8900, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// </summary>
    [Serializable]
    public class Em8900Directive : EnemyDirective
    {
        /// <summary>
        /// The wall phase: how fast the body crawls with its tentacles, how long it waits and
        /// whether it attacks at all.
        /// </summary>
        [Serializable]
        public class WallParam
        {
            [DataMember] public float BaseMoveMotionSpeed;
            /// <summary>
            /// Subtracted from the motion speed for each moving tentacle that is lost.
            /// </summary>
            [DataMember] public float DecreaseMotionSpeedPerTentacle;
            [DataMember] public float MoveDistanceScale;
            [DataMember] public float WaitTime;
            [DataMember] public float FaceDamageHitStopTime;
            [DataMember] public bool NoAttackPhase;
        }

        [DataMember] public WallParam wallParam = new WallParam();
    }
}
