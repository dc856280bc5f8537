using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em5540, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// </summary>
    [Serializable]
    public class Em5540Directive : EnemyDirective
    {
        [Serializable]
        public class CommonParam
        {
            /// <summary>
            /// Distance within which the bugs attack.
            /// </summary>
            [DataMember] public float AttackRange;
        }

        [DataMember] public CommonParam MyCommonParam = new CommonParam();
    }
}
