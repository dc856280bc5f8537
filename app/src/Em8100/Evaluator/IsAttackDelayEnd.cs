/*
 * True once the action controller reports that its attack delay has run out.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 攻撃ディレイが終わったか
    public class IsAttackDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsActionDelayEnd;
        }
    }
}
