/*
 * Polls the corpse manager on every FSM update, passing the configured ActionType and TriggerNum
 * to checkSenceNum. It signals the end of the action only when that check returns true, and until
 * then it stays active.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理チェックシーンのヒット数
    /// </summary>
    [Obsolete]
    [DisplayName("app.Em9500.Em9500ManagerCheckSenceNum")]
    public class Em9500ManagerCheckSenceNum : Em9500ManagerActionBase
    {
        [DataMember]
        [DescriptionAttribute("調べるアクション")]
        ActionType CheckAction;

        [DescriptionAttribute("トリガーとなる数")]
        [DataMember]
        uint TriggerNum;

        /// <summary>
        /// Keeps running each update until the chosen group's seen count reaches TriggerNum.
        /// </summary>
        public override void update(ActionArg arg)
        {
            base.update(arg);
            // The base start already logged the missing manager. This path logs again on each
            // update and never reaches notifyActionEnd.
            if (CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerCheckSenceNum][update]CorpseManager Not Found !! : return");
                return;
            }

            // 数が一定数たまったら終了
            if (CorpseManager.checkSenceNum(CheckAction, TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }
}
