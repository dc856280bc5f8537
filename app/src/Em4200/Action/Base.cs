using via;

namespace app.Em4200.Action
{
    /// <summary>
    /// Base of the Em4200 actions: the enemy's own action controller, think and status, looked up
    /// once at setup.
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        protected Em4200ActionController myActionController { get; private set; }

        protected Em4200Think myThink { get; private set; }

        protected Em4200Status myStatus { get; private set; }

        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            myActionController = owner.getComponent<Em4200ActionController>();
            myThink = owner.getComponent<Em4200Think>();
            myStatus = owner.getComponent<Em4200Status>();
        }

        /// <summary>
        /// Whether the sequence's force-cancel flag may cut this action short.
        /// </summary>
        protected virtual bool isForceCancelable()
        {
            return true;
        }

        /// <summary>
        /// A forced cancel from the sequence lets any next action interrupt, unless the action
        /// refuses it.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (isForceCancelable() && myActionController != null && myActionController.battleCondition.isForceCancel) return true;
            return base.isPermitToNext(next);
        }
    }
}
