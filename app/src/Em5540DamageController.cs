/*
 * Damage controller for this enemy type, which adds nothing beyond the shared enemy wake-up
 * behaviour.
 */
using via;
using via.attribute;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em5540/")]
    public class Em5540DamageController : EnemyDamageController
    {
        protected override void doAwake()
        {
            base.doAwake();
        }

    }
}
