/*
 * Opens the door the navigation is currently using, and is selectable only while the status
 * permits OpenDoor next. Activation stores that door in DoorObj and picks the normal open or,
 * while wandering, the wander variant. It queues that as a target-bound action with full stick
 * input. Termination clears DoorObj.
 */
using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// ドアを開ける
    /// </summary>
    public class OpenDoor : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            // 常時ドア待機中
            if ( this.MyStatus.IsActionPermittedToNext((int)Action.ActionNo.OpenDoor) )
            {
                return true;
            }

            return false;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            MyAction.DoorObj = this.Context.navigation.currentUseDoorInfo.currentUseDoor;
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            this._ActionCode = new ActionCode( (int)Action.ActionNo.OpenDoor, (int)Action.OpenDoor.Type.Normal );

            // Wander sets IsWander before adding this goal as an interrupt, so doors met during a
            // wander use the wander variant.
            if ( MyAction.IsWander )
            {
                this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.OpenDoor, (int)ActionCode.CodeOpenDoor.Wander);
            }

            ActionTargetWithStick goal = new ActionTargetWithStick()
            {
                ActionCode = this._ActionCode,
                Target = this.Context.Target,
                StickValue = 1f,
                DoWaitPermitted = true,
                RequestTargetDirectionOnExecute = true,
            };
            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // Clearing DoorObj here means it only holds a door while this goal runs.
            MyAction.DoorObj = null;
        }
    }
}
