/*
 * While in Sneak mode with a current sneak hole, keeps the body hidden through SneakWait as the
 * basic goal and watches for a grapple through a SneakGrappleStep interrupt built for that hole.
 * The step's success stops the wait and succeeds this goal; leaving Sneak mode fails it. SneakSet
 * runs it as its basic goal.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Action;
using app.Em3600.Evaluator;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 隠れて待つ
    /// </summary>
    public class SneakWaitAndAttack : Base
    {
        public override bool precondition()
        {
            // Both checks are needed because activateOwn reads the hole once and builds the attack
            // around it.
            return Context.currentMode == Em3600Think.Mode.Sneak && Context.currentMotherHoleInfo.currentSneakHole != null ;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            //待機位置の取得
            var hole = Context.currentMotherHoleInfo.currentSneakHole;

            //aiTarget
            var aiTarget = new AITarget() { TargetObj = Context.Target };

            //ゴール設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //隠れる
            SneakWait sneakWait = new SneakWait();
            SubGoalUpdater.addBasicGoal(sneakWait);
            
            //攻撃
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //隠れ場所から取れる攻撃のみ、遷移
            var grappleAttackStep = GrappleAttackChoice(aiTarget, hole);
            grappleAttackStep.SuccessHandler += () =>
            {
                // Ends the hidden wait before reporting success so the wait goal stops along with
                // the attack.
                sneakWait.InterruptSuccess();
                sendSuccessEvent();
            };

            SubGoalUpdater.addInterruptGoal(grappleAttackStep);
        }

        protected override bool processOwn()
        {
            // Failure is sent each time this runs while the mode differs, and false is returned
            // either way, so the goal never ends itself here.
            if (Context.currentMode != Em3600Think.Mode.Sneak)
            {
                sendFailEvent();
            }
            return false;
        }

        private app.AI.Goal GrappleAttackChoice(AITarget aiTarget, MotherHolePoint hole)
        {
            //Step生成と、attackの生成
            SneakGrappleStep grappleAttackStep = new SneakGrappleStep() { UseHole = hole };
            // Adds range, front and height evaluators to the step as a side effect and returns the
            // grapple type.
            var type = SneakGrappleStartAttack.GrappleAttackSet(aiTarget, hole, grappleAttackStep, Context.currentDirective);
            grappleAttackStep.GrappleType = type;
            // Only Floor, Floor_v1 and Window set IsAppear, letting SneakGrappleStep add its
            // appear action when the hole also allows it; for a roof hole the type is Cell and
            // IsAppear stays false.
            switch (type)
            {
                case app.Em3600.Action.GrappleAttack.Type.Floor:
                case app.Em3600.Action.GrappleAttack.Type.Floor_v1:
                    grappleAttackStep.IsAppear = true;
                    break;
                case app.Em3600.Action.GrappleAttack.Type.Window:
                    grappleAttackStep.IsAppear = true;
                    break;
                case app.Em3600.Action.GrappleAttack.Type.Cell:
                    break;
                case app.Em3600.Action.GrappleAttack.Type.Choke:
                    break;
                case app.Em3600.Action.GrappleAttack.Type.Drop:
                    break;
            }

            // Returned as a plain goal so the caller can hook SuccessHandler and add it as an
            // interrupt.
            return grappleAttackStep;
        }
    }
}
