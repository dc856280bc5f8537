using via;

namespace app.Em4000.Action
{
    /// <summary>
    /// Base of the Em4000 actions: the enemy's own action controller, think and status, looked up
    /// once at setup.
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        protected Em4000ActionController myActionController { get; private set; }

        protected Em4000Think myThink { get; private set; }

        protected Em4000Status myStatus { get; private set; }

        protected Em4000Order myOrder { get; private set; }

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            myActionController = owner.getComponent<Em4000ActionController>();
            myThink = owner.getComponent<Em4000Think>();
            myStatus = owner.getComponent<Em4000Status>();
            myOrder = owner.getComponent<Em4000Order>();
        }
    }
}
