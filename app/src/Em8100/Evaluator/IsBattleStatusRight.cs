/*
 * True only when the battle status is Right; FollowBase uses it to gate the FollowR goal.
 */
using via;

namespace app.Em8100.Evaluator
{
    // 右向きか評価処理
    public class IsBattleStatusRight : ConditionBase
    {
        protected override bool condition()
        {
            if (MyThink.BattleStatus == Em8100Think.Status.Right)
                return true;

            return false;
        }
    }
}
