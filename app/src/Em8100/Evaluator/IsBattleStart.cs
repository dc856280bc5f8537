/*
 * Passes the action controller's battle-start flag through as the evaluator result.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // バトル開始か
    public class IsBattleStart : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsBattleStart;
        }
    }
}
