/*
 * Damage controller that always allows death. After the base handling, it writes each damage
 * amount and death amount to the debug trace.
 */
namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em8500/")]
    public class Em8500DamageController : EnemyDamageController
    {
        /// <summary>
        /// Returns true in every state.
        /// </summary>
        public override bool isEnableDie
        {
            get
            {
                // いつでも死にます
                return true;
            }
        }

        private Em8500Think MyThink;

        protected override void doAwake()
        {
            base.doAwake();

            MyThink = GameObject.getComponent<Em8500Think>();
        }

        protected override void doDamage(DamageController.DamageRecord record)
        {
            base.doDamage(record);

            // Runs after base.doDamage, so the base handling has already been applied when the
            // amount is traced.
            via.debug.traceLine("damage! " + record.DamageInfo.Damage);
        }

        protected override void doDie(DamageController.DamageRecord record)
        {
            base.doDie(record);

            via.debug.traceLine("die! " + record.DamageInfo.Damage);
        }
    }
}
