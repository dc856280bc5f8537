/*
 * Chase goal for a known target. activateOwn adopts the think context's target, rescales the model
 * when the enemy is not grappling, and adds an Em8000MoveToTarget subgoal whose success ends this
 * goal. processOwn fails the goal when a target change is requested or the target is gone. In axe
 * mode it also refreshes the walk speed on every update.
 */
namespace app.Em8000.Goal
{
    using app.AI;
    using app.Em8000.Evaluator;
    using app.Em3000.Goal;
    using via;

    public class Em8000Follow : Em3000.Goal.Base
    {
        private GameObject ObjPlayer;

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void doSetup()
        {
            base.doSetup();

            if (SingletonBehavior<ObjectManager>.Instance == null)
            {
                return;
            }

            ObjPlayer = SingletonBehavior<ObjectManager>.Instance.getPlayer();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // ターゲットを設定する
            this.Target = Context.Target;

            //モデルがチェーンソーと同じ大きさになった場合
            if (!MyStatus.IsGrapple)
            {
                MyAction.changeScaleWeapon();
                //チェーンソーの後に設定(Weaponクラスで子のサイズを違ったものに設定できなかったため)
                Context.GameObject.Transform.LocalScale = new vec3(MyThink.Em8000BattleDirective.Common.ModelScale, MyThink.Em8000BattleDirective.Common.ModelScale, MyThink.Em8000BattleDirective.Common.ModelScale);
            }

            // 指定した目標に向かって歩く
            var goal = new Em8000MoveToTarget(this.Target)
            {
                startupWaitForNav = true,  // スタートアップ時のウェイトか安定した速度になるまで
                endDistance = 0.35f	// 0.35m
            };
            // The move subgoal's success becomes this goal's success.
            goal.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            // The move competes only while both evaluators pass: IsTargetPlayer as is, and
            // IsKneeDownAction inverted.
            goal.evaluation.addEvaluator(new IsTargetPlayer());
            goal.evaluation.addEvaluator(new IsKneeDownAction() { IsInverse = true });

            SubGoalUpdater.addBasicGoal(goal);

            // 攻撃終了フラグにOFFを設定
            MyAction.IsAttackEnd = false;

            // ダメージ終了フラグにOFFを設定
            MyAction.IsDamageEnd = false;
        }

        protected override bool processOwn()
        {
            // ターゲットチェンジの要求があった
            if (isChangeTarget())
            {
                sendFailEvent();
                return true;
            }
            // ターゲットに指定したオブジェクトがない
            if (MyThink.Target == null)
            {
                sendFailEvent();
                return true;
            }

            // This runs on every process update, not only once at activation, so the walk speed
            // follows changes while in axe mode.
            if (MyThink.BattleMode == Em3000Think.Mode.Em8000Axe)
            {
                MyAction.setWalkSpeed();
            }

            return false;
        }
    }
}
