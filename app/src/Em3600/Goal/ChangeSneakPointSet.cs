/*
 * Moves the sneaking enemy to a different sneak hole when the target has stayed outside the
 * current hole's zone for a steady second while the enemy is occluded. precondition drives a
 * count-up timer and resets it whenever the condition breaks. Once a grapple or sneak-attack state
 * has been seen, a latch stops it from ever firing again. activateOwn stores the newly chosen hole
 * in the shared hole info and queues an idle action. That action ends any running Sneak action and
 * reports success.
 */
using System;
using app.Command;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Evaluator;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 潜伏位置を切り替える
    /// </summary>
    public class ChangeSneakPointSet : Base
    {
        /// <summary>
        /// Counts up to IntervalTime; it is armed in doSetup and reset by precondition, so it
        /// measures only uninterrupted time.
        /// </summary>
        private TinyTimer IntervalTimer = new TinyTimer();
        private float IntervalTime = 1f;

        /// <summary>
        /// Once set, this latch is never cleared here, so this goal can no longer trigger after a
        /// grapple or sneak attack.
        /// </summary>
        private bool IsAttackFinished;

        protected override void doSetup()
        {
            base.doSetup();
            IntervalTimer.set(IntervalTime, false, TinyTimer.Mode.Up);
        }

        public override bool precondition()
        {
            if (!IsAttackFinished)
            {
                // Seeing any attack state latches the flag and withdraws sneak-attack eligibility
                // in the same step.
                if (MyStatus.IsGrapple || MyStatus.IsGrappleAttack || MyStatus.IsSneakAttackable)
                {
                    IsAttackFinished = true;
                    MyStatus.IsSneakAttackable = false;
                }
            }
           
            //全くいない時は、1秒間タイマーを動かす
            if (!IsAttackFinished && !Context.currentExistZoneInfo.IsSameTargetExistZone(Context.Target,Context.currentMotherHoleInfo.currentSneakHole) && !MyStatus.IsGrapple)
            {
                //じっと1秒立ったら
                if (IntervalTimer.checkUpdate(false) && MyStatus.isOccluded)
                {
                    return true;
                }
            }
            else
            {
                // Any frame where the target shares the zone, or a grapple is under way, restarts
                // the full second.
                IntervalTimer.reset();
            }
            
            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            var hole = Context.currentMotherHoleInfo.getSelectTypeRandomHole(Em3600Think.MotherHoleInfo.HoleType.Sneak, Context.currentMotherHoleInfo.currentSneakHole, Context.currentExistZoneInfo.currentTargetExistZoneNo,true);
            if (hole == null)
            {
                // With no replacement hole, currentSneakHole is left unchanged and the goal fails.
                sendFailEvent();
                return;
            }
            Context.currentMotherHoleInfo.currentSneakHole = hole;

            app.AI.CommonGoal.Action wait = new app.AI.CommonGoal.Action() { ActionCode = new ActionCode((int)ActionNo.Idle) };
            // Ending the current Sneak action lets the idle action take over.
            wait.RequestHandler += (code) =>
            {
                if (MyAction.myCommandActionController.currentActionNo == (int)app.Em3600.Action.ActionNo.Sneak)
                {
                    MyAction.myCommandActionController.currentAction.end();
                }
            };

            wait.ExecuteHandler += (code) =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(wait);
        }
    }
}
