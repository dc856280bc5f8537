using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em5552, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// </summary>
    [Serializable]
    public class Em5552Directive : EnemyDirective
    {
        [Serializable]
        public class CommonParam
        {
            /// <summary>
            /// Distance (on the XZ plane, from the root joint) within which it attacks.
            /// </summary>
            [DataMember] public float AttackRange;
        }

        [DataMember] public CommonParam MyCommonParam = new CommonParam();
    }
}
