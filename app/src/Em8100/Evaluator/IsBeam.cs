/*
 * Returns the action controller's IsBeam flag unchanged as the condition.
 */
namespace app.Em8100.Evaluator
{
    public class IsBeam : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsBeam;
        }
    }
}
