/*
 * Provides the common base for Em4000 goals. doSetup caches the action controller and status
 * components. update copies the think context's current target into aiTarget before the base goal
 * update runs. A separate myTarget holds a target set from outside through outerTarget, so goals
 * can compare it with the context's target.
 */
using via;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using app.Em4000.Evaluator;
using app.Enemy.Evaluator;
using app.Command;

namespace app.Em4000.Goal
{
    /// <summary>
    /// Goal基底
    /// </summary>
    public abstract class Base : AIGoal<Em4000Think>
    {
        /// <summary>
        /// アクション指定用コントローラ
        /// </summary>
        protected Em4000ActionController myActionController { get; private set; }
        /// <summary>
        /// ゴール外部設定ターゲット
        /// </summary>
        protected GameObject myTarget { get; set; }
        /// <summary>
        /// 外部から設定するターゲット
        /// </summary>
        public GameObject outerTarget
        {
            get { return myTarget; }
            set { myTarget = value; }
        }
        /// <summary>
        /// EM内部状態
        /// </summary>
        protected Em4000Status myStatus { get; private set; }
        /// <summary>
        /// ターゲット情報
        /// </summary>
        protected AITarget aiTarget { get; private set; }
        /// <summary>
        /// aiTarget is created once per goal and reused; only its TargetObj changes on each update.
        /// </summary>
        public Base()
            :base()
        {
            // ターゲットデータを生成
            aiTarget = new AITarget();
        }

        protected override void doSetup()
        {
            base.doSetup();
            myActionController = Context.GameObject.getComponent<Em4000ActionController>();
            myStatus = Context.GameObject.getComponent<Em4000Status>();
        }

        public override void update()
        {
            // Targetを作成
            aiTarget.TargetObj = Context.Target;

            base.update();
        }

        protected bool hasTarget()
        {
            return (Context.Target != null);
        }
        protected bool isChangeTarget()
        {
            // Reference comparison that is true whenever the outer target differs from the context
            // target, including when only one of them is null.
            return myTarget != Context.Target;
        }
    }
}
