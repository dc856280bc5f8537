/*
 * Asks the corpse manager found by the base start to reveal every corpse, then signals the FSM
 * that this action is done.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理全死体出現アクション
    /// </summary>
    [Obsolete]
    [DisplayName("app.Em9500.Em9500ManagerAppearAllCorpse")]
    public class Em9500ManagerAppearAllCorpse : Em9500ManagerActionBase
    {
        /// <summary>
        /// Reveals all corpses on the first update and then ends.
        /// </summary>
        public override void update(ActionArg arg)
        {
            base.update(arg);
            // With no manager, each update logs and returns before notifyActionEnd, so the action
            // does not end by itself.
            if (CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerAppearAllCorpse][update]CorpseManager Not Found !! : return");
                return;
            }

            CorpseManager.appearAllCorpse();
            arg.notifyActionEnd();
        }
    }
}
