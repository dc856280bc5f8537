/*
 * Leaves Sneak mode when damage is forecast while a target exists and the enemy is not grappling.
 * It activates the mother, then plays one action built from the current sneak hole and succeeds
 * when that action does.
 */
using app.AI;
using app.AI.CommonGoal;
using via;

namespace app.Em3600.Goal {
    /// <summary>
    ///  隠密モードキャンセルゴール
    /// </summary>
    public class SneakCancel : Base {

        public override bool precondition() {
            if(this.hasTarget() && this.Context.currentMode == Em3600Think.Mode.Sneak && 
                this.MyAction.hitController.isForecastDamage() && !this.MyStatus.IsGrapple) {
                return true;
            }
            return false;
        }

        protected override void activateOwn() {
            base.activateOwn();


            AITarget aitarget = new AITarget();
            aitarget.TargetObj = this.Context.Target;

            this.activeMother();

            // The hole is the one OrderSneakSet stored. If none was set, nowHole is null and the
            // ActionCode line throws.
            MotherHolePoint nowHole = this.Context.currentMotherHoleInfo.currentSneakHole;

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            //リング移動
            AI.CommonGoal.Action action = new AI.CommonGoal.Action();
            // Uses SneakList[0], so the hole's SneakList must be non-empty.
            action.ActionCode = new ActionCode(25, (int)nowHole.SneakList[0]);
            action.SuccessHandler += () => {
                this.sendSuccessEvent();
            };
            this.SubGoalUpdater.addBasicGoal(action);
        }


        protected override bool processOwn() {
            // Always false. Completion comes only from the action's SuccessHandler.
            return false;
        }
    }

}
