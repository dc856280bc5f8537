/*
 * True only when the think component's battle status is Front; FollowBase uses it to gate the
 * Follow goal.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 真正面を向いているか評価処理
    public class IsBattleStatusFront : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleStatus == Em8100Think.Status.Front)
                return true;

            return false;
        }
    }
}
