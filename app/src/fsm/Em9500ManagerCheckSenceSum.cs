/*
 * Polls the corpse manager on each FSM update, passing TriggerNum to checkSenceNumSum, the summed
 * variant of checkSenceNum, and ends the action once that check returns true.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理チェックシーンのヒット数(全体)
    /// </summary>
    [Obsolete]
    [DisplayName("app.Em9500.Em9500ManagerCheckSenceSum")]
    public class Em9500ManagerCheckSenceSum : Em9500ManagerActionBase
    {
        [DescriptionAttribute("トリガーとなる数")]
        [DataMember]
        uint TriggerNum;

        /// <summary>
        /// Keeps running until the total seen count reaches TriggerNum.
        /// </summary>
        public override void update(ActionArg arg)
        {
            base.update(arg);
            // With no manager, each update logs an error and returns, so the action never signals
            // its own end and the FSM stays in it.
            if (CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerCheckSenceSum][update]CorpseManager Not Found !! : return");
                return;
            }

            // 数が一定数たまったら終了
            if (CorpseManager.checkSenceNumSum(TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }
}
