/*
 * True once the action controller reports that the descend delay has finished.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 降りディレイが終わったか
    public class IsDescendDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsDescendDelayEnd;
        }
    }
}
