/*
 * Passes the status's IsSplashAll flag through as the evaluator result here.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    public class IsSplashAll : ConditionBase
    {
        protected override bool condition()
        {
            return MyStatus.IsSplashAll;
        }
    }
}
