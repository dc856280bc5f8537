/*
 * Serializable user data holding Em0010's attack policy: for a normal attack and for a grapple
 * throw, the facing angle and distance that a target must fall within. Em0010.Goal.Attack and
 * GrappleThrow read these into their evaluators.
 */
using System;

using via;
using via.attribute;

namespace app {

    //========================================================================================================
    // 攻撃方針
    public class Em0010BattleDirective : UserData {
        [Serializable]
        public class Attack {
            [Description( "角度" )] public float frontAngle;
            [Description( "距離" )] public float distance;
        }

        [Serializable]
        public class Throw {
            [Description( "角度" )] public float frontAngle;
            [Description( "距離" )] public float distance;
        }

        [DataMember] public Attack attack        = new Attack();
        [DataMember] public Throw  grappleThrow  = new Throw();
    }

} // app
