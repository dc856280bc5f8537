using System;
using System.Collections.Generic;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em4200, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// Every group is created here, so a think can read it even where the data leaves it unset.
    /// </summary>
    [Serializable]
    public class Em4200BattleDirective : EnemyDirective
    {
        [Serializable]
        public class Anger
        {
            /// <summary>
            /// One anger step: it comes once health has fallen to remainHealthRate, after time
            /// seconds. The steps are taken in list order.
            /// </summary>
            [Serializable]
            public class Unit
            {
                [DataMember] public float remainHealthRate;
                [DataMember] public float time;
            }

            [DataMember] public List<Unit> units = new List<Unit>();
        }

        [Serializable]
        public class Basic
        {
            [DataMember] public float leaveElevatorDistance;
            [DataMember] public vec2 loverBandRangeCrawlForRootTranslate;
            [DataMember] public vec2 loverBandRangeForRootTranslate;
            [DataMember] public float resumeCancelRange;
            [DataMember] public float returnAttackRightTimeLimit;
        }

        [Serializable]
        public class BreathSimple
        {
            [DataMember] public int burstMaxForAnger;
            [DataMember] public int burstMaxForNormal;
            [DataMember] public float homingAngle;
            [DataMember] public float homingAngleForCrawl;
        }

        [Serializable]
        public class Grapple
        {
            [DataMember] public float intervalLoopMountGrapple;
            [DataMember] public float timeLimitMountGrapple;
        }

        [Serializable]
        public class MountTry
        {
            [DataMember] public vec2 limitRange;
            [DataMember] public float stayTime;
        }

        [Serializable]
        public class Movement
        {
            [DataMember] public float naviCircleValueForCrawl;
            [DataMember] public float naviCircleValueForStand;
        }

        [Serializable]
        public class Splash
        {
            [DataMember] public float homingAngle;
        }

        [DataMember] public Anger anger = new Anger();
        [DataMember] public Basic basic = new Basic();
        [DataMember] public BreathSimple breathSimple = new BreathSimple();
        [DataMember] public Grapple grapple = new Grapple();
        [DataMember] public MountTry mountTry = new MountTry();
        [DataMember] public Movement movement = new Movement();
        [DataMember] public Splash splash = new Splash();
    }
}
