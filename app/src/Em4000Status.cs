using via.attribute;
using app.AI;

namespace app
{
    /// <summary>
    /// Status shared by the molded enemies (Em4000, Em4100, Em4200). Every value is read from the
    /// battle condition that the molded action controller keeps up to date each frame.
    /// </summary>
    public abstract class MoldedStatus : EnemyStatus
    {
        protected MoldedActionController moldedActionController { get; private set; }

        private MoldedActionController.BattleConditionBase condition
        {
            get { return moldedActionController == null ? null : moldedActionController.baseBattleCondition; }
        }

        public bool isLostLeftArm { get { return condition != null && condition.isLostLeftArm; } }
        public bool isLostRightArm { get { return condition != null && condition.isLostRightArm; } }
        public bool isLostLeftLeg { get { return condition != null && condition.isLostLeftLeg; } }
        public bool isLostRightLeg { get { return condition != null && condition.isLostRightLeg; } }
        public bool isLostHead { get { return condition != null && condition.isLostHead; } }

        public bool isLostArm { get { return isLostLeftArm || isLostRightArm; } }
        public bool isLostBothArm { get { return isLostLeftArm && isLostRightArm; } }
        public bool isLostLeg { get { return isLostLeftLeg || isLostRightLeg; } }
        public bool isLostBothLeg { get { return isLostLeftLeg && isLostRightLeg; } }
        public bool isLost { get { return isLostArm || isLostLeg || isLostHead; } }

        /// <summary>
        /// Seconds the player has aimed a gun at this enemy without the view being occluded.
        /// </summary>
        public float aimedTimer { get { return condition == null ? 0f : condition.aimedTimer; } }

        public bool isCheckLanding { get { return condition != null && condition.isCheckLanding; } }
        public bool isNeedTransitionToStandup { get { return condition != null && condition.isNeedTransitionToStandup; } }
        public bool isNeedTransitionToNext { get { return condition != null && condition.isNeedTransitionToNext; } }

        /// <summary>
        /// True from the suspend request until the enemy has arrived at its suspend point.
        /// </summary>
        public bool isSuspending
        {
            get
            {
                return condition != null && (condition.suspendStatus == MoldedActionController.SuspendStatusType.Requested || condition.suspendStatus == MoldedActionController.SuspendStatusType.Moving);
            }
        }

        /// <summary>
        /// True while this enemy has a target and at least one other molded enemy is alive, so the
        /// target is surrounded.
        /// </summary>
        public bool isBesieging
        {
            get
            {
                if (EnemyThink == null || EnemyThink.Target == null) return false;
                var blackBoard = AIWorldBlackBoard.Instance;
                return blackBoard != null && blackBoard.moldedCommonBoard.countOfFoundMolded >= 2;
            }
        }

        /// <summary>
        /// True when the current sequence has the bit of this timing type set in its cancel timing
        /// and the condition of the type holds. range is the distance to the target that Near and
        /// Far compare with.
        /// </summary>
        public bool isCancelTiming(MoldedActionController.CancelTimingType type, float range = 0f)
        {
            if (condition == null || (condition.cancelTiming & (1u << (int)type)) == 0) return false;

            switch (type)
            {
                case MoldedActionController.CancelTimingType.HasAttackPermit:
                    return hasAttackRight;
                case MoldedActionController.CancelTimingType.NearPlayer:
                    return isNearTarget(range);
                case MoldedActionController.CancelTimingType.Guarded:
                    return isTargetGuarded;
                case MoldedActionController.CancelTimingType.FarPlayer:
                    return isFarTarget(range);
                case MoldedActionController.CancelTimingType.NearPlayerHasAttackPermit:
                    return hasAttackRight && isNearTarget(range);
                case MoldedActionController.CancelTimingType.FarPlayerHasAttackPermit:
                    return hasAttackRight && isFarTarget(range);
            }
            return false;
        }

        private bool isNearTarget(float range)
        {
            return EnemyThink != null && EnemyThink.Target != null && EnemyThink.getTargetDistanceSq() <= MathEx.sq(range);
        }

        private bool isFarTarget(float range)
        {
            return EnemyThink != null && EnemyThink.Target != null && EnemyThink.getTargetDistanceSq() >= MathEx.sq(range);
        }

        protected override void doAwake()
        {
            base.doAwake();
            moldedActionController = GameObject.getComponent<MoldedActionController>();
        }
    }

    [MenuCategory("Behavior/Enemy/Em4000/")]
    public class Em4000Status : MoldedStatus, IEm4000Status
    {
    }
}
