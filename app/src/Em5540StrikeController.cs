/*
 * Makes this enemy report grappling as forbidden in every case, because the expression ends in "||
 * true" whatever the base result is.
 */
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em5540/")]
    public class Em5540StrikeController : EnemyStrikeController
    {
        protected override bool isForbitToGrapple()
        {
            return !base.isForbitToGrapple() || true;
        }
    }
}
