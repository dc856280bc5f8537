/*
 * Em5400 damage component that caches the object's CommandActionController on awake and leaves
 * damage and death handling entirely to EnemyDamageController.
 */
using via;
using via.attribute;

namespace app {
    [MenuCategory("Behavior/Enemy/Em5400/")]
    public class Em5400DamageController : EnemyDamageController {

        private CommandActionController ActionController = null;

        protected override void doAwake() {
            base.doAwake();
            this.ActionController = this.GameObject.getComponent<CommandActionController>();
        }

        protected override void doDamage(DamageController.DamageRecord record) {
            base.doDamage(record);
        }

        protected override void doDie(DamageController.DamageRecord record) {
            base.doDie(record);
        }
    }
}
