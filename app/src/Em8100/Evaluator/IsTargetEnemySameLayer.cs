/*
 * Delegates the same-layer target test to the action controller's isTargetEnemySameLayer method.
 */
using app.AI;

namespace app.Em8100.Evaluator
{
    // ターゲットが同じレイヤーにいるか
    public class IsTargetEnemySameLayer : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isTargetEnemySameLayer();
        }
    }
}
