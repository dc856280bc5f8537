/*
 * Condition evaluators for the Em8530 goal tree. The think-order and think-state classes only bind
 * the generic evaluators to this enemy's enums. The others test the target's direction, the
 * target's status or camera visibility. The target-based ones return false when the target or its
 * status is missing.
 */
namespace app.Em8530.Evaluator
{
    using app.AI;
    using app.AI.CommonEvaluator;
    using System.Runtime.CompilerServices;
    using via;

    public class SpecifiedThinkOrder : SpecifiedThinkOrder<ThinkOrder>
    {
        public SpecifiedThinkOrder(ThinkOrder order) : base(order)
        {
        }

        public SpecifiedThinkOrder(ThinkOrder[] orders) : base(orders)
        {
        }
    }

    public class SpecifiedThinkState : SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state)
        {
        }

        public SpecifiedThinkState(ThinkState[] states) : base(states)
        {
        }
    }

    /// <summary>
    /// True when the target lies ahead along this object's local Y axis.
    /// </summary>
    public class StraightAttackFront : ConditionBase
    {
        private AITarget AITarget;

        public StraightAttackFront(AITarget aiTarget)
        {
            this.AITarget = aiTarget;
        }

        protected override bool condition()
        {
            if ((this.AITarget == null) || (this.AITarget.TargetObj == null))
            {
                return false;
            }
            vec3 axisY = this.Context.GameObject.Transform.AxisY;
            vec3 position = this.AITarget.TargetObj.Transform.Position;
            // Uses the target's Cam joint position when that joint exists; otherwise it uses the
            // target's transform position.
            Joint jointByHash = this.AITarget.TargetObj.Transform.getJointByHash(app.PlayerJoint.Hash.Cam);
            if (jointByHash != null)
            {
                position = jointByHash.Position;
            }
            vec3 v = position - this.Context.GameObject.Transform.Position;
            // Only the sign of the dot product matters. With AxisY (0,1,0) and an offset of
            // (3,2,0), the normalized offset is about (0.83,0.55,0), the dot product is 0.55 and
            // the result is true. An offset of (3,-2,0) gives -0.55 and false, and an exactly
            // perpendicular offset also gives false.
            return (vector.dot(axisY, MathEx.normalize(v)) > 0f);
        }
    }

    public class IsTargetDamageEvaluator : ConditionBase
    {
        private AITarget AITarget;
        private ICharacterStatus TargetStatus;

        public IsTargetDamageEvaluator(AITarget aiTarget)
        {
            this.AITarget = aiTarget;
        }

        protected override bool condition()
        {
            if (this.TargetStatus == null)
            {
                return false;
            }
            return this.TargetStatus.IsDamage;
        }

        public override void setup()
        {
            // The status is looked up once here, from whatever object the AITarget holds at setup
            // time. condition stays false if that lookup yields null.
            base.setup();
            if ((this.AITarget != null) && (this.AITarget.TargetObj != null))
            {
                this.TargetStatus = Util.getCharacterStatus<ICharacterStatus>(this.AITarget.TargetObj);
            }
        }
    }

    public class IsTargetInGrappleAimMode : ConditionBase
    {
        private AITarget AITarget;
        private app.IPlayerStatus PlayerStatus;

        public IsTargetInGrappleAimMode(AITarget aiTarget)
        {
            this.AITarget = aiTarget;
        }

        protected override bool condition()
        {
            if (this.PlayerStatus == null)
            {
                return false;
            }
            return this.PlayerStatus.isGrappleAimEnable;
        }

        public override void setup()
        {
            // Same one-time lookup as the damage evaluator, but for player status. Until the
            // lookup succeeds, condition reports false.
            base.setup();
            if ((this.AITarget != null) && (this.AITarget.TargetObj != null))
            {
                this.PlayerStatus = Util.getCharacterStatus<app.IPlayerStatus>(this.AITarget.TargetObj);
            }
        }
    }

    /// <summary>
    /// Queries the Em8530Think context directly, so it needs no target.
    /// </summary>
    public class IsInCameraView : ConditionBase<Em8530Think>
    {
        protected override bool condition()
        {
            return this.Context.isInCameraView();
        }
    }
}
