/*
 * Em5510's strike controller. Its grapple check calls the base and then ORs the result with true,
 * so grappling is forbidden in every case.
 */
using app.Enemy;

namespace app
{
    /// <summary>
    /// 掴みを常に禁止する
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Enemy/Em5510/")]
    public class Em5510StrikeController : app.EnemyStrikeController
    {
        protected override bool isForbitToGrapple()
        {
            return !base.isForbitToGrapple() || true;
        }
    }
}
