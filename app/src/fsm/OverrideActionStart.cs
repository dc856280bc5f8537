/*
 * Plays a motion on a character's override slot. doStart builds an OverrideBaseAction from the
 * slot's motion bank and joint mask together with MotionID and IsLoop, pushes it onto the slot and
 * sets the look-at ban. doUpdate ends the action at once when NoWaitActionEnd is set, otherwise it
 * waits until the pushed action reports isActionEnd.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    /// <summary>
    /// Overrideスロットで、モーションを開始する。
    /// </summary>
    [DisplayName("appFsm.OverrideActionStart")]
    [Description("指定のキャラクターにOverrideActionを設定して開始させる")]
    public class OverrideActionStart : OverrideActionBase
    {
        #region フィールド

        [Description("対象となるスロット(同時再生時は、下にあるスロットが優先される)")]
        public OverrideAction.Slot Slot = OverrideAction.Slot.Action;

        [Description("オーバーライドするモーションID")]
        public uint MotionID;

        [Description("ループさせる")]
        public bool IsLoop;

        [Description("ルックアットを禁止にするか")]
        public bool IsNoLookAt;

        [Description("モーションの終了を待たずにActionEndする")]
        public bool NoWaitActionEnd;

        /// <summary>
        /// Set in doStart and polled in doUpdate; both run only after the base class has found the
        /// controllers.
        /// </summary>
        private OverrideAction OverrideAction;

        #endregion

        #region OverrideActionBaseクラスのメソッド

        protected override void doStart(ActionArg arg)
        {
            beginOverrideAction();
        }

        protected override void doUpdate(ActionArg arg)
        {
            if (NoWaitActionEnd == true)
            {
                arg.notifyActionEnd();
            }
            else if (OverrideAction.isActionEnd)
            {
                arg.notifyActionEnd();
            }
        }
        #endregion


        #region OverrideActionを実行
        private void beginOverrideAction()
        {
            OverrideAction = new OverrideBaseAction(
                OverrideActionController.getMotionBankID(Slot),
                MotionID,
                OverrideActionController.getJointMaskID(Slot),
                IsLoop
                );

            OverrideActionController.pushBaseAction(Slot, OverrideAction);
            // The look-at ban stays as set here after this action ends; OverrideActionStop sets it
            // back to false.
            LookAtController.forbid = IsNoLookAt;
        }
        #endregion

    }
}
