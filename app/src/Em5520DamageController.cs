/*
 * Em5520 damage controller; its only override just calls the base doAwake, so it behaves like its
 * base class.
 */
using via.attribute;
using via;

namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em5520/")]
    public class Em5520DamageController : EnemyDamageController
    {
        protected override void doAwake()
        {
            base.doAwake();
        }
    }
}
