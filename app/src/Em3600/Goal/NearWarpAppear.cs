/*
 * While sneaking with a target, looks up the appear hole nearest the target in the target's
 * current zone and leaves the current sneak hole for it. Two sub-goals run in order: a SneakEnd
 * action at the current hole, then an Appear action that warps to the found hole as it starts.
 * Success comes only from the Appear action, since processOwn never ends the goal.
 */
using System;
using app.Command;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Evaluator;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 他の穴の出現位置検索
    /// </summary>
    public class NearWarpAppear : Base
    {
        private bool IsAttackFinished;

        public override bool precondition()
        {
            // Latches once any grapple is seen, so this instance never warps again.
            if (MyStatus.IsGrappleAttack || MyStatus.IsGrapple)
            {
                IsAttackFinished = true;
            }

            return hasTarget() && Context.currentMode == Em3600Think.Mode.Sneak && !IsAttackFinished;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            //aiTarget
            var aiTarget = new AITarget() { TargetObj = Context.Target };

            //ターゲットの出現位置に近い穴を探す
            MotherHolePoint targetNearHole = Context.currentMotherHoleInfo.getNearSelectTypeHole(aiTarget.TargetObj, Em3600Think.MotherHoleInfo.HoleType.Appear, Context.currentExistZoneInfo.currentTargetExistZoneNo);
            // Fails with no appear hole in the target's zone; the current sneak hole must not be
            // null.
            if (targetNearHole == null)
            {
                sendFailEvent();
                return;
            }

            //ゴールの設定
            var currentHole = Context.currentMotherHoleInfo.currentSneakHole;

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            //掴みのため、潜伏を辞める
            app.AI.CommonGoal.Action sneakEnd = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)ActionNo.SneakEnd, (int)currentHole.SneakList[0]) };
            // Only the first SneakList entry picks the sneak-end variant, so that list must not be
            // empty.
            SubGoalUpdater.addBasicGoal(sneakEnd);

            //出現->見つかるの順にする
            app.AI.CommonGoal.Action Appear = new app.AI.CommonGoal.Action();
            // Likewise only AppearList[0] picks the appear variant, so the found hole needs at
            // least one entry.
            Appear.ActionCode = new ActionCode((int)ActionNo.Appear, (int)targetNearHole.AppearList[0]);

            //ワープ
            Appear.ActivateHandler += () =>
            {
                // The warp runs when Appear activates, after sneakEnd, so the body is moved to the
                // hole's position and rotation before the appear motion plays.
                MyMovement.warp(targetNearHole.GameObject.Transform.Position, targetNearHole.GameObject.Transform.Rotation);
            };

            Appear.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(Appear);
        }

        protected override bool processOwn()
        {
            return false;
        }
    }
}
