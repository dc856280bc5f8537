/*
 * Scoring conditions for this enemy's AI. Each evaluator checks one fact about the enemy, its
 * memory or the scene, and scores 1 when the fact holds and 0 otherwise. ConditionBase seals
 * evaluate, so subclasses only supply condition and, if needed, evaluateScore. SpecifiedThinkOrder
 * and SpecifiedThinkState bind the shared evaluators to the ThinkOrder and ThinkState enums.
 */
using app.Em8500;

namespace app.Em8500.Evaluator
{

    public class SpecifiedThinkOrder : app.AI.CommonEvaluator.SpecifiedThinkOrder<ThinkOrder>
    {
        public SpecifiedThinkOrder(ThinkOrder order) : base(order) { }
        public SpecifiedThinkOrder(ThinkOrder[] orders) : base(orders) { }
    }

    public class SpecifiedThinkState : app.AI.CommonEvaluator.SpecifiedThinkState<ThinkState>
    {
        public SpecifiedThinkState(ThinkState state) : base(state) { }
        public SpecifiedThinkState(ThinkState[] states) : base(states) { }
    }

    /// <summary>
    /// 条件を満たした時だけスコアを返す
    /// </summary>
    public abstract class ConditionBase : app.AI.AIEvaluator<Em8500Think, Em8500Memory>
    {
        /// <summary>
        /// Returns evaluateScore only when condition holds. A subclass that overrides neither
        /// method always scores 0, because condition defaults to false.
        /// </summary>
        public sealed override float evaluate()
        {
            if (condition())
            {
                return evaluateScore();
            }
            return 0f;
        }

        protected virtual bool condition()
        {
            return false;
        }

        protected virtual float evaluateScore()
        {
            return 1f;
        }
    }

    /// <summary>
    /// 攻撃できないフレーム数を考慮する
    /// </summary>
    public class IsAllowToAttack : ConditionBase
    {
        /// <summary>
        /// A timer at or below zero allows an attack. Any positive count of remaining frames blocks
        /// it.
        /// </summary>
        protected override bool condition()
        {
            return Memory.forbidAttackTimer <= 0;
        }
    }

    /// <summary>
    /// 移動できないフレーム数を考慮する
    /// </summary>
    public class IsAllowToMove : ConditionBase
    {
        protected override bool condition()
        {
            // Needs at least one battle-4 move target as well as an expired move timer. With an
            // empty list the result is false, whatever the timer says.
            return (Context.battle4CurrentMoveTargets.Count > 0 && Memory.moveTimer <= 0);
        }
    }

    public class IsDead : ConditionBase
    {
        private Em8500Status MyStatus;
        /// <summary>
        /// The status is looked up once in setup, so condition must not run before setup.
        /// </summary>
        public override void setup()
        {
            base.setup();
            MyStatus = Context.GameObject.getComponent<Em8500Status>();
        }
        /// <summary>
        /// IsDead reads the status flag directly, with no extra checks.
        /// </summary>
        protected override bool condition()
        {
            return MyStatus.IsDead;
        }
    }
    public class IsCoreDead : ConditionBase
    {
        private Em8500ActionController MyAction;
        /// <summary>
        /// Looked up in setup. isCoreDead is true only while the core unit is active and its damage
        /// controller reports death.
        /// </summary>
        public override void setup()
        {
            base.setup();
            MyAction = Context.GameObject.getComponent<Em8500ActionController>();
        }
        protected override bool condition()
        {
            return MyAction.isCoreDead;
        }
    }

    /// <summary>
    /// 左右の目と口が、カメラから見える
    /// プレイヤーの向け視線上に、目から口まで当たり判定が無い
    /// </summary>
    public class IsEntireFaceInCameraView : ConditionBase
    {
        /// <summary>
        /// Casts three rays to the left eye, right eye and lower lip joints. The rays start at the
        /// camera position moved along the player's Z axis. Each ray counts only if the object it
        /// hits is this enemy itself.
        /// </summary>
        protected override bool condition()
        {
            // 目と口の位置を取る
            var left = Context.GameObject.Transform.getJointByHash(Em8500Joint.Hash.LeftEye).Position;
            var right = Context.GameObject.Transform.getJointByHash(Em8500Joint.Hash.RightEye).Position;
            var middle = Context.GameObject.Transform.getJointByHash(Em8500Joint.Hash.LipsBelowMiddle).Position;
            var cameraPos = app.SingletonBehavior<CameraManager>.Instance.playerCamera.CameraPosition + GameManager.getPlayer().Transform.AxisZ;

            // カメラからレイキャストする(表に向いてるか、口は隠されてないか)
            var result = new Collision.CollisionSystem.HitResult();
            Collision.CollisionSystem.Instance.castRay(cameraPos, left, ref result, Collision.CollisionSystem.Filter.PressCheckDefault);
            var touchLeft = (result.GameObject == Context.GameObject);
            Collision.CollisionSystem.Instance.castRay(cameraPos, right, ref result, Collision.CollisionSystem.Filter.PressCheckDefault);
            var touchRight = (result.GameObject == Context.GameObject);
            Collision.CollisionSystem.Instance.castRay(cameraPos, middle, ref result, Collision.CollisionSystem.Filter.PressCheckDefault);
            var touchMiddle = (result.GameObject == Context.GameObject);

            // All three rays must reach this enemy. One blocked point makes the whole check false.
            return touchLeft && touchRight && touchMiddle;
        }
    }

    /// <summary>
    /// 目標地点との距離が一定内に入っている(ただの見た目ベース)
    /// </summary>
    public class InRange : ConditionBase
    {
        private via.GameObject Target;
        private float Distance;
        /// <summary>
        /// Target may be null, and condition then reports false instead of measuring.
        /// </summary>
        public InRange(via.GameObject target, float distance)
        {
            Target = target;
            Distance = distance;
        }
        protected override bool condition()
        {
            if (Target == null) return false;

            // 鼻から目標まで
            var nose = Context.GameObject.Transform.getJointByHash(Em8500Joint.Hash.NoseBelow).Position;
            // Compares squared distances from the nose joint, which avoids a square root. Example:
            // a distance of 1.5 squares to 2.25, so a target 1.4 away (1.96) is in range.
            var sqDist = MathEx.distanceSq(nose, Target.Transform.Position);
            var sqTargetDist = MathEx.sq(Distance);

            return sqDist <= sqTargetDist;
        }
    }

    /// <summary>
    /// 出現の状態番号が調べたい数値以上になっている
    /// </summary>
    public class CheckAppearStateNo : ConditionBase
    {
        public int appearState { get; set; }
        protected override bool condition()
        {
            // True once the spawn state number has reached appearState, and for every later state
            // number.
            return Context.spawnStateController.currentStateNo >= appearState;
        }
    }
}
