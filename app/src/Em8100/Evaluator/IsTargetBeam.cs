/*
 * Delegates to the action controller's isTargetBeam check for its result.
 */
using app.AI;

namespace app.Em8100.Evaluator
{
    public class IsTargetBeam : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isTargetBeam();
        }
    }
}
