/*
 * True once the action controller reports that the climb delay has finished.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    // 登りディレイが終わったか
    public class IsClimbDelayEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsClimbDelayEnd;
        }
    }
}
