/*
 * Runs one grapple sneak attack while the mode stays Sneak, and offers a shared helper that turns
 * a hole's first sneak type into a grapple type. The helper also adds Front, InRangeXZ and
 * IsTargetSameHeight evaluators to a caller's goal, taking the matching attack block from the
 * directive's sneak parameters; SneakWaitAndAttack uses it to gate SneakGrappleStep.
 * SneakGrappleStartWaitAttack derives from this class and swaps the mode gate for a wait timer.
 */
using System;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Evaluator;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 掴みを行う。掴むところまでが終点なので、バックは考えていない
    /// </summary>
    public class SneakGrappleStartAttack : Base
    {
        /// <summary>
        /// Read when activateOwn builds the attack, so it must be set before activation;
        /// SneakGrappleStep copies its own value into it.
        /// </summary>
        public app.Em3600.Action.GrappleAttack.Type GrappleType;

        public SneakGrappleStartAttack()
        {
        }

        public override bool precondition()
        {
            return Context.currentMode == Em3600Think.Mode.Sneak;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            //掴みを実行
            GrappleSneakAttack grappleAttack = new GrappleSneakAttack() { AttackType = GrappleType };
            // The grapple sub-goal is gated on Sneak mode, matching this goal's precondition.
            grappleAttack.evaluation.addEvaluator(new ModeCheck(Em3600Think.Mode.Sneak));
            // The grapple's success is this goal's success.
            grappleAttack.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(grappleAttack);
        }

        protected override bool processOwn()
        {
            // Leaving Sneak mode counts as success, not failure.
            if(Context.currentMode != Em3600Think.Mode.Sneak)
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only SneakList[0] is read; an unlisted type returns Cell with no evaluators added.
        /// </summary>
        public static app.Em3600.Action.GrappleAttack.Type GrappleAttackSet(AITarget aiTarget, MotherHolePoint hole, app.AI.Goal goal,Em3600Directive directive)
        {
            var type = app.Em3600.Action.GrappleAttack.Type.Cell;

            // Each case overwrites the default type and adds evaluators to goal; calling this
            // twice on the same goal adds the evaluators twice.
            switch (hole.SneakList[0])
            {
                case Action.Sneak.Type.roof:
                    {
                        //天井からの攻撃
                        var OriginData = directive.SneakModeParam.CellAttack;

                        type = app.Em3600.Action.GrappleAttack.Type.Cell;
                        // The front and range checks are each added only when their IsUse flag is
                        // on, with Paramater passed as given; the height check is always added.
                        if (OriginData.FrontAngle.IsUse)
                        {
                            goal.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(aiTarget, OriginData.FrontAngle.Paramater));
                        }
                        if (OriginData.InRange.IsUse)
                        {
                            goal.evaluation.addEvaluator(new InRangeXZ(aiTarget, OriginData.InRange.Paramater));
                        }
                        // Height tolerance differs by hole: 3.9 for roof, 1.0 for floor, 2.0 for
                        // window.
                        goal.evaluation.addEvaluator(new IsTargetSameHeight(aiTarget, 3.9f));
                    }
                    break;
                case Action.Sneak.Type.floor:
                case Action.Sneak.Type.floor_v1:
                    //床穴からの攻撃
                    {
                        var OriginData = directive.SneakModeParam.FloorAttack;
                        
                        // Example: for floor_v1 the type is Floor here and is then overwritten to
                        // Floor_v1, while the evaluators below stay the same as for floor.
                        type = app.Em3600.Action.GrappleAttack.Type.Floor;
                        // floor_v1 uses the floor parameters but a different grapple type.
                        if(hole.SneakList[0] == Action.Sneak.Type.floor_v1)
                        {
                            type = app.Em3600.Action.GrappleAttack.Type.Floor_v1;
                        }

                        if (OriginData.FrontAngle.IsUse)
                        {
                            goal.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(aiTarget, OriginData.FrontAngle.Paramater));
                        }
                        if (OriginData.InRange.IsUse)
                        {
                            goal.evaluation.addEvaluator(new InRangeXZ(aiTarget, OriginData.InRange.Paramater));
                        }
                        goal.evaluation.addEvaluator(new IsTargetSameHeight(aiTarget, 1.0f));
                    }
                    break;
                case Action.Sneak.Type.window:
                    //窓からの攻撃
                    {
                        var OriginData = directive.SneakModeParam.WindowAttack;
                        
                        // Window holes read the WindowAttack block, with the same optional front
                        // and range checks.
                        type = app.Em3600.Action.GrappleAttack.Type.Window;
                        if (OriginData.FrontAngle.IsUse)
                        {
                            goal.evaluation.addEvaluator(new app.AI.CommonEvaluator.Front(aiTarget, OriginData.FrontAngle.Paramater));
                        }
                        if (OriginData.InRange.IsUse)
                        {
                            goal.evaluation.addEvaluator(new InRangeXZ(aiTarget, OriginData.InRange.Paramater));
                        }
                        goal.evaluation.addEvaluator(new IsTargetSameHeight(aiTarget, 2.0f));
                    }
                    break;
            }

            // Callers store this result in GrappleType; by now the evaluators are already attached
            // to goal.
            return type;
        }
    }
}
