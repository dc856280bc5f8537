/*
 * Adapts the shared enemy damage handling for this enemy type. Waking caches its character status,
 * and the action controller decides whether death is allowed right now. The damage and die
 * overrides pass straight through to the base class.
 */
using app.Command;
using via.attribute;

namespace app.Em8100
{
    [MenuCategory("Behavior/Enemy/Em8100/")]
    public class Em8100DamageController : EnemyDamageController
    {
        protected IEm8100Status MyStatus;

        public override bool isEnableDie
        {
            get
            {
                var em8100ActionController = enemyActionController as Em8100ActionController;
                // Death is allowed when the attached action controller is not an
                // Em8100ActionController.
                if (em8100ActionController == null)
                    return true;

                return em8100ActionController.IsEnableDie;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            MyStatus = Util.getCharacterStatus<IEm8100Status>(GameObject);
        }

        protected override void doDamage(DamageRecord record)
        {
            base.doDamage(record);
        }

        protected override void doDie(DamageRecord record)
        {
            base.doDie(record);
        }
    }
}
