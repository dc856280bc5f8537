/*
 * True only when the battle status is Left; FollowBase uses it to gate the FollowL goal.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 左向きか評価処理
    public class IsBattleStatusLeft : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleStatus == Em8100Think.Status.Left)
                return true;

            return false;
        }
    }
}
