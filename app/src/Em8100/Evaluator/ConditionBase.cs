/*
 * Shared base for this enemy's condition evaluators. Setup looks up the status, think, action and
 * damage components on the context's game object once, so each subclass condition can read them
 * without further lookups.
 */
using app.AI;
using via;
using app.Collision;

namespace app.Em8100.Evaluator
{
    public class ConditionBase : app.AI.CommonEvaluator.ConditionBase
    {
        protected IEm8100Status MyStatus;
        protected Em8100Think MyThink;
        protected Em8100ActionController MyAction;
        protected DamageController MyDamage;

        public override void setup()
        {
            base.setup();

            MyStatus = Util.getCharacterStatus<IEm8100Status>(Context.GameObject);
            MyThink = Context.GameObject.getComponent<Em8100Think>();
            MyAction = Context.GameObject.getComponent<Em8100ActionController>();
            MyDamage = Context.GameObject.getComponent<DamageController>();
        }
    }
}
