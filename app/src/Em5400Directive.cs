using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em5400, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// Times are in seconds; each Min/Max pair is the range a random value is drawn from.
    /// </summary>
    [Serializable]
    public class Em5400Directive : EnemyDirective
    {
        [Serializable]
        public class CommonParam
        {
            [DataMember] public float DefaultSpeed;
            [DataMember] public float AttackSpeed;
            [DataMember] public float AttackIntervalSecMin;
            [DataMember] public float AttackIntervalSecMax;
            [DataMember] public float AttackHoveringSecMin;
            [DataMember] public float AttackHoveringSecMax;
            [DataMember] public float AttackFailTime;
            [DataMember] public float GrappleProbability;
            [DataMember] public float SideMoveStartDist;
            [DataMember] public float SideMoveRangeDist;
            [DataMember] public float SinCurveMin;
            [DataMember] public float SinCurvecMax;
            [DataMember] public float SinCurveChengeSecMin;
            [DataMember] public float SinCurveChengeSecMax;
            [DataMember] public float DirectChangeAngleMin;
            [DataMember] public float DirectChangeAngleMax;
            [DataMember] public float MoveDesireAdd;
            [DataMember] public float MoveDesireAddRadius;
            [DataMember] public float MoveDesireSub;
        }

        [DataMember] public CommonParam MyCommonParam = new CommonParam();
    }
}
