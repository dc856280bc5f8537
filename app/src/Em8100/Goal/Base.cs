/*
 * Common base for this enemy's AI goals. doSetup caches the action controller, status and think
 * component, which subclasses read through read-only properties. hasTarget checks the context's
 * current target against the player, or against null. isChangeTarget compares it with the Target
 * field that subclasses store on activation.
 */
using app.AI;
using via;

namespace app.Em8100.Goal
{
    public abstract class Base : AIGoal<Em8100Think>
    {
        /// <summary>
        /// Subclasses such as Follow set this on activation. isChangeTarget compares it with the
        /// context target, so it stays null until a subclass assigns it.
        /// </summary>
        protected GameObject Target;

        protected Em8100ActionController _Em8100Action;
        protected IEm8100Status _Status;
        protected Em8100Think _MyThink;

        protected Em8100ActionController MyAction
        {
            get
            {
                return this._Em8100Action;
            }
        }

        protected IEm8100Status MyStatus
        {
            get
            {
                return this._Status;
            }
        }

        protected Em8100Think MyThink
        {
            get
            {
                return this._MyThink;
            }
        }

        protected override void doSetup()
        {
            base.doSetup();

            _Em8100Action = Context.GameObject.getComponent<Em8100ActionController>();
            _Status = Util.getCharacterStatus<IEm8100Status>(Context.GameObject);
            _MyThink = Context.GameObject.getComponent<Em8100Think>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
        }

        // ターゲットが有るか
        protected bool hasTarget(bool isPlayer = true)
        {
            // With isPlayer true, only a context target that is the player itself counts. With
            // false, any non-null context target is accepted.
            if (isPlayer)
            {
                var plGameObject = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                if (plGameObject != null && plGameObject == base.Context.Target)
                    return true;

                return false;
            }
            else
            {
                if (base.Context.Target != null)
                    return true;

                return false;
            }
        }

        // ターゲットが切り替わったか
        protected bool isChangeTarget()
        {
            return this.Target != base.Context.Target;
        }
    }
}
