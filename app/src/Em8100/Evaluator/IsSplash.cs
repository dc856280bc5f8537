/*
 * Passes the status's IsSplash flag through as the evaluator result.
 */
using app.Collision;
using via;

namespace app.Em8100.Evaluator
{
    public class IsSplash : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsSplash;
        }
    }
}
