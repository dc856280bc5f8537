/*
 * Em8540 damage controller that keeps the base damage and death handling and traces the damage
 * amount after each.
 */
using via;
using via.attribute;
using app;


namespace app
{
    [MenuCategory("Behavior/Enemy/Em8540/")]
    public class Em8540DamageController : EnemyDamageController
    {
        protected override void doDamage(DamageRecord record)
        {
            base.doDamage(record );
            debug.traceLine("damage! " + record.DamageInfo.Damage);
        }

        protected override void doDie(DamageRecord record)
        {
            base.doDie(record );
            debug.traceLine("die! " + record.DamageInfo.Damage);
        }
    }
}
