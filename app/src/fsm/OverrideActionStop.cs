/*
 * Stops a character's override motion: doStart pops the base action from the chosen slot and lifts
 * the look-at ban, and doUpdate ends the FSM action on the first update.
 */
using System;
using via;
using via.fsm;
using via.attribute;


namespace app.fsm
{
    /// <summary>
    /// Overrideスロットのモーションを終了する。
    /// </summary>
    [DisplayName("appFsm.OverrideActionStop")]
    [Description("指定のキャラクターのOverrideActionを終了させる")]
    public class OverrideActionStop : OverrideActionBase
    {
        #region フィールド

        /// <summary>
        /// Only this slot is popped; other slots keep their actions.
        /// </summary>
        [Description("対象となるスロット(同時再生時は、下にあるスロットが優先される)")]
        public OverrideAction.Slot Slot = OverrideAction.Slot.Action;

        #endregion


        #region OverrideActionBaseクラスのメソッド

        protected override void doStart(ActionArg arg)
        {
            endOverrideAction();
        }

        protected override void doUpdate(ActionArg arg)
        {
            arg.notifyActionEnd();
        }
        #endregion


        #region スロットを切り離して、終了させる
        private void endOverrideAction()
        {
            OverrideActionController.popBaseAction(Slot);
            LookAtController.forbid = false;
        }
        #endregion

    }
}
