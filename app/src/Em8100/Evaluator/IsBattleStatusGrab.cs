/*
 * True only when the think component's battle status is Grab, the status that Idle maps to
 * ActionCode(1).
 */
using via;

namespace app.Em8100.Evaluator
{
    // 掴まれたときの評価処理
    public class IsBattleStatusGrab : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleStatus == Em8100Think.Status.Grab)
                return true;

            return false;
        }
    }
}
