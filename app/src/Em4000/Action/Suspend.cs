/*
 * Drops the enemy to the floor into a suspended state, with the Option taken from the action
 * code's Type. Enter slows the motion by suspendAnimationSpeedRate and, unless the option is
 * WithSelfDie, marks suspendStatus as RequestedAction. When the motion ends or the tag exits,
 * completed acts by option. For WithSelfDie it finishes death. Otherwise it clears targetPoint,
 * marks the status Completed, sets isSelfSuspended for Hide and ends the action. In both cases it
 * restores motion speed to 1.0.
 */
using app.Em4000Define;
using app.Em4000Define.Action;
using static app.MoldedActionController;
using via;

namespace app.Em4000.Action
{
    /// <summary>
    /// サスペンド(行動不能状態)に遷移
    /// </summary>
    public class Suspend : Base
    {
        /// <summary>
        /// サスペンド遷移時にかけられるオプション
        /// </summary>
        public enum Option
        {
            None,

            /// <summary>
            /// 自殺と復帰時殺しが発動
            /// </summary>
            WithSelfDie,

            /// <summary>
            /// 消える
            /// </summary>
            Hide
        }

        /// <summary>
        /// オプション
        /// </summary>
        private int option;

        public override int ID
        {
            get { return (int)ActionID.Suspend; }
        }

        public override int Category
        {
            get { return (int)ActionCategoryType.Neutral; }
        }

        private void completed()
        {
            // With WithSelfDie the enemy goes to finishDead, and isActionEnd is not set here.
            if (option != (int)Option.WithSelfDie)
            {
                myActionController.battleCondition.targetPoint = null;
                myActionController.battleCondition.suspendStatus = SuspendStatusType.Completed;
                if (option == (int)Option.Hide) myActionController.battleCondition.isSelfSuspended = true;
                isActionEnd = true;
            }
            else myActionController.finishDead(true, true);

            MotionExtension.setMotionSpeed(motion, 1.0f);
        }

        public override bool isPermitToNext(ActionCode next)
        {
            // No other action may interrupt the suspend.
            return false;
        }

        public override bool request(ActionCode actionCode)
        {
            IsAutoActionEnd = false;
            // The code's Type is stored as the option. Any value other than WithSelfDie or Hide
            // behaves like None.
            option = actionCode.Type;
            return requestEasyAction(Em4000ActionTag.SuspendToFloor);
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em4000ActionTag.SuspendToFloor);

            param.Enter = delegate (MotionDelegate.HandlerArg arg) {
                MotionExtension.setMotionSpeed(motion, myActionController.battleCondition.suspendAnimationSpeedRate);
                enemyActionController.setPushBackNormal(false);
                if (option != (int)Option.WithSelfDie) myActionController.battleCondition.suspendStatus = SuspendStatusType.RequestedAction;
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg) {
                if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    completed();
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg) {
                // Exit also calls completed, so the suspended state and the speed reset are
                // applied even when the tag is left before its motion ends.
                completed();
            };
        }
    }
}
