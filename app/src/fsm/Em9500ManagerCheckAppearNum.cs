/*
 * Polls the corpse manager on every FSM update, passing the configured ActionType and TriggerNum
 * to checkAppearNum. It signals the end of the action only when that check returns true, and
 * otherwise stays active and checks again next update.
 */
using System;
using via;
using via.fsm;
using via.attribute;
using System.Runtime.CompilerServices;

namespace app.fsm
{
    /// <summary>
    /// Em9500管理チェック出現数
    /// </summary>
    [Obsolete]
    [DisplayName("app.Garnolor.Em9500ManagerCheckAppearNum")]
    public class Em9500ManagerCheckAppearNum : Em9500ManagerActionBase
    {
        [DataMember]
        [DescriptionAttribute("調べるアクション")]
        ActionType CheckAction;

        [DescriptionAttribute("トリガーとなる数")]
        [DataMember]
        uint TriggerNum;

        /// <summary>
        /// Keeps running until the chosen group's appeared count reaches TriggerNum.
        /// </summary>
        public override void update(ActionArg arg)
        {
            base.update(arg);
            // With no manager, each update logs and returns, so the action never ends by itself.
            if (CorpseManager == null)
            {
                debug.errorLine("[Em9500ManagerCheckAppearNum][update]CorpseManager Not Found !! : return");
                return;
            }

            // 数が一定数たまったら終了
            if (CorpseManager.checkAppearNum(CheckAction, TriggerNum))
            {
                arg.notifyActionEnd();
            }
        }
    }
}
