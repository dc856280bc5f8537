/*
 * Restarts the owning FSM with the configured restart type as soon as the action starts. The
 * action does not notify its own end.
 */
using via;
using via.attribute;

namespace app.fsm
{
    /// <summary>
    /// イベント進行イベント終了
    /// </summary>
    [DisplayName("appFsm.EndEvent")]
    public class EndEvent : via.fsm.Action
    {
        public via.fsm.RestartType Type;


        // =================================================
        /// スタート時
        /// @param arg FSMアクション情報
        public override void start(via.fsm.ActionArg arg)
        {
            arg.restartFsm(Type);
        }
    }
}
