using via;

namespace app.Em4100.Action
{
    /// <summary>
    /// Base of the Em4100 actions: the enemy's own action controller, think and status, looked up
    /// once at setup.
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        protected Em4100ActionController myActionController { get; private set; }

        protected Em4100Think myThink { get; private set; }

        protected Em4100Status myStatus { get; private set; }

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            myActionController = owner.getComponent<Em4100ActionController>();
            myThink = owner.getComponent<Em4100Think>();
            myStatus = owner.getComponent<Em4100Status>();
        }
    }
}
