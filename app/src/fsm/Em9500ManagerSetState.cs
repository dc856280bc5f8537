/*
 * When the FSM action starts, it passes the configured ActionType to the corpse manager's
 * setActionType and ends the action in the same call.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理セットステートアクション
    /// </summary>
    [Obsolete]
    [DisplayName("app.Em9500.Em9500ManagerSetState")]
    public class Em9500ManagerSetState : Em9500ManagerActionBase
    {
        [DataMember]
        [DescriptionAttribute("セットするアクション")]
        ActionType RequestAction;

        /// <summary>
        /// Applies the requested action once and ends at once.
        /// </summary>
        public override void start(ActionArg arg)
        {
            base.start(arg);
            // The base start has already logged the missing manager, so this logs a second error
            // and returns without ending the action.
            if(CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerSetState][start]CorpseManager Not Found !! : return");
                return;
            }

            CorpseManager.setActionType(RequestAction);
            arg.notifyActionEnd();
        }
    }
}
