/*
 * Boolean conditions for this enemy's AI, each overriding condition() and reading the shared
 * Context. Em3100ConditionBase.setup casts Context to Em3100Think and caches the action controller
 * and status from the same game object, so setup must run before any condition that reads MyThink,
 * MyAction or MyStatus. Constructor arguments fix each condition's target, range, timer or goal.
 */
using app.Enemy.Evaluator;
using via;
using app.Em3100;
using app.Em3100.Evaluator;
using app.AI;
using app.Collision;

namespace app.Em3100.Evaluator
{
    public abstract class Em3100ConditionBase : EnemyConditionBase
    {
        protected Em3100Think MyThink;
        protected Em3100ActionController MyAction;
        protected IEm3100Status MyStatus;
        public override void setup()
        {
            base.setup();
            // A direct cast, so setup throws if Context is not an Em3100Think.
            MyThink = (Em3100Think)Context;
            MyAction = Context.GameObject.getComponent<Em3100ActionController>();
            MyStatus = Util.getCharacterStatus<IEm3100Status>(Context.GameObject);
        }
    }
    public class InHeightRange : Em3100ConditionBase
    {
        private AITarget MyTarget;
        private float Range;

        public InHeightRange(AITarget target, float range)
        {
            MyTarget = target;
            Range = range;
        }

        protected override bool condition()
        {
            // Only the vertical gap counts, and the test is strict. For example, target y 3.0 and
            // own y 1.5 give 1.5, which passes a range of 2, while a gap of exactly 2 fails.
            float dif = via.math.abs(MyTarget.getPosition().y - Context.GameObject.Transform.Position.y);
            if (dif < Range)
            {
                return true;
            }
            return false;
        }
    }

    public class InRangeXZ : Em3100ConditionBase
    {
        private AITarget MyTarget;
        private float Range;

        public InRangeXZ(AITarget target, float range)
        {
            MyTarget = target;
            Range = range;
        }

        protected override bool condition()
        {
            // Squared horizontal distance is compared with the squared range, which avoids a
            // square root. For example, offsets dx 3 and dz 4 give 25, which is not below 5
            // squared, so the result is false.
            float dif = MathEx.distanceXZSq(MyTarget.getPosition(), this.Context.GameObject.Transform.Position);
            if (dif < MathEx.sq(Range))
            {
                return true;
            }
            return false;
        }
    }

    public class IsOverLook_L_Order : Em3100ConditionBase
    {
        protected override bool condition()
        {
            // isValid is checked first, so isOrdered is queried only on a valid order.
            return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.OverLook_L);
        }
    }
    public class IsOverLook_R_Order : Em3100ConditionBase
    {
        protected override bool condition()
        {
            return Context.thinkOrder.isValid && Context.thinkOrder.isOrdered<ThinkOrder>(ThinkOrder.OverLook_R);
        }
    }

    public class hasTargetPlayer : Em3100ConditionBase
    {
        protected override bool condition()
        {
            // Needs a non-null target whose tag is exactly "Player".
            if (MyThink.Target && MyThink.Target.Tag == "Player")
            {
                return true;
            }
            return false;
        }
    }

    public class IsLookTarget : Em3100ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsLookTarget;
        }
    }

    public class IsRayCheckTarget : Em3100ConditionBase
    {
        private GameObject Target;
        private uint JointHash;

        /// <summary>
        /// Chains to the one-argument constructor for Target. With that constructor alone,
        /// JointHash stays 0 and the body position is used.
        /// </summary>
        public IsRayCheckTarget(GameObject target, uint jointHash) : this(target)
        {
            JointHash = jointHash;
        }
        public IsRayCheckTarget(GameObject target)
        {
            Target = target;
        }

        protected override bool condition()
        {
            if (Target == null)
            {
                return false;
            }

            var pos = Target.Transform.Position;
            // A zero hash, or a joint that is not found, leaves pos at the target's transform
            // position.
            if (JointHash != 0)
            {
                Joint joint = Target.Transform.getJointByHash(JointHash);
                if (joint)
                {
                    pos = joint.Position;
                }

            }
            via.physics.FilterInfo layer = CollisionSystem.Filter.TerrainCheckDefault;

            // Without a CollisionSystem instance, no ray is cast and the target counts as visible.
            if (SingletonBehavior<CollisionSystem>.Instance != null)
            {
                CollisionSystem.HitResult result = new CollisionSystem.HitResult();
                SingletonBehavior<CollisionSystem>.Instance.castRay(Context.GameObject.Transform.Position, pos, ref result, layer);
                // Any terrain hit between this object's position and the target point means the
                // line is blocked.
                if (result.GameObject)
                {
                    return false;
                }
            }
            return true;
        }
    }
    public class WaitTimer : Em3100ConditionBase
    {
        /// <summary>
        /// Set once in the constructor. Reset is passed to every checkUpdate call.
        /// </summary>
        TinyTimer Timer = new TinyTimer();
        private bool Reset = false;

        public WaitTimer(float sec, bool reset = false)
        {
            Timer.set(sec);
            Reset = reset;
        }

        protected override bool condition()
        {
            if (Timer.checkUpdate(Reset))
            {
                return true;
            }
            return false;
        }
    }

    public class IsGoalSuccess : Em3100ConditionBase
    {
        private AI.Goal TargetGoal;

        public IsGoalSuccess(AI.Goal targetGoal)
        {
            TargetGoal = targetGoal;
        }

        protected override bool condition()
        {
            // A null goal counts as success, so this condition does not block.
            if (TargetGoal == null)
            {
                return true;
            }
            return TargetGoal.isSuccess;
        }
    }


    public class IsCurrentActionEnd : Em3100ConditionBase
    {
        protected override bool condition()
        {
            // Action number 0 counts as having no action and is treated as ended. Short-circuiting
            // means currentAction is not read in that case.
            if (MyAction.myCommandActionController.currentActionNo == 0 || MyAction.myCommandActionController.currentAction.isActionEnd)
            {
                return true;
            }
            return false;
        }
    }
}
