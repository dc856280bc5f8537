/*
 * Em8550 damage controller whose damage and death overrides only call the base implementations.
 */
using via;
using via.attribute;
using app;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em8550/")]
    public class Em8550DamageController : EnemyDamageController
    {
        protected override void doDamage(DamageRecord record)
        {
            base.doDamage(record );
        }

        protected override void doDie(DamageRecord record)
        {
            base.doDie(record );
        }
    }
}
