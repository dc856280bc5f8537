using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em8530, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// </summary>
    [Serializable]
    public class Em8530Directive : EnemyDirective
    {
        [Serializable]
        public class CommonParam
        {
            /// <summary>
            /// Damage collected since the last stun at which the enemy is stunned.
            /// </summary>
            [DataMember] public float StunCollectiveDamageMax;
            /// <summary>
            /// Length of a stun in seconds.
            /// </summary>
            [DataMember] public float StunTime;
        }

        [DataMember] public CommonParam MyCommonParam = new CommonParam();
    }
}
