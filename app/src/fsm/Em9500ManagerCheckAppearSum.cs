/*
 * Polls the corpse manager on every FSM update, passing TriggerNum to checkAppearNumSum, and ends
 * the action once that check returns true.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理チェック出現数(全体)
    /// </summary>
    [Obsolete]
    [DisplayName("app.Garnolor.Em9500ManagerCheckAppearSum")]
    public class Em9500ManagerCheckAppearSum : Em9500ManagerActionBase
    {
        [DescriptionAttribute("トリガーとなる数")]
        [DataMember]
        uint TriggerNum;

        /// <summary>
        /// Keeps running until the total appeared count reaches TriggerNum.
        /// </summary>
        public override void update(ActionArg arg)
        {
            base.update(arg);
            // A missing manager was already logged once by the base start. This path logs again on
            // every update, and the action never ends by itself.
            if (CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerCheckAppearSum][update]CorpseManager Not Found !! : return");
                return;
            }

            // 数が一定数たまったら終了
            if (CorpseManager.checkAppearNumSum(TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }
}
