/*
 * Shared base for the Em5400 evaluator conditions. setup runs the base setup before reading
 * Context, then caches the think, status and action controller so each subclass's condition reads
 * them directly; MyThink is null when Context is not an Em5400Think.
 */
using app.Enemy.Evaluator;

namespace app.Em5400.Evaluator
{
    public abstract class Em5400ConditionBase : EnemyConditionBase
    {
        protected Em5400Think MyThink;
        protected Em5400ActionController MyAction;
        protected IEm5400Status MyStatus;

        public override void setup()
        {
            base.setup();
            MyThink = Context as Em5400Think;
            MyStatus = Util.getCharacterStatus<IEm5400Status>(Context.GameObject);
            MyAction = Context.GameObject.getComponent<Em5400ActionController>();
        }
    }
}
