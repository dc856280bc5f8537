/*
 * Receives AI orders and state sets for this enemy and applies its own reactions before handing
 * them to the shared enemy order logic. The components it needs are cached in doAwake, so orders
 * arriving before wake-up would find them unset. A Dead order forces death by setting the status
 * flag and zeroing health. A Revive order clears the flag and rebuilds the bugs through
 * Em5540Think.resetBugs. State sets go first to the base and then to the action controller. Both
 * paths run under the base class lock.
 */
using System;
using via;
using via.attribute;

namespace app.Em5540
{
    public class Em5540ThinkOrderSet : AI.AIThinkOrderSet<ThinkOrder>
    {
        public Em5540ThinkOrderSet() { }
        /// <summary>
        /// Lets a caller build a set that carries an enemy-specific order, such as Dead or Revive,
        /// in one step.
        /// </summary>
        public Em5540ThinkOrderSet(ThinkOrder order)
        {
            ThinkOrder = order;
        }
    }

    public class Em5540ThinkStateSet : AI.AIThinkStateSet<ThinkState> { }
    public class Em5540ThinkAppearSet : AI.AIThinkAppearSet<Em5540Order.Appear.Type> { }
}

namespace app
{
    using app.Em5540;
    using app.AI;
    [MenuCategory("Behavior/Enemy/Em5540/")]
    public class Em5540Order : EnemyOrder, IEm5540Order
    {
        /// <summary>
        /// These three references are filled in doAwake and used by the order handlers.
        /// </summary>
        Em5540Think MyThink;
        Em5540ActionController MyAction;
        IEm5540Status MyStatus;

        Em5540ThinkOrderSet MyOrderSet;

        protected override void doAwake()
        {
            base.doAwake();

            MyThink = GameObject.getComponent<Em5540Think>();
            MyAction = GameObject.getComponent<Em5540ActionController>();
            MyStatus = GameObject.getCharacterStatus<IEm5540Status>();
        }

        public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
        {
            lock (LockObj)
            {
                // Only sets of the enemy-specific type carry a ThinkOrder. Other sets skip this
                // block but still reach the common-order switch and the base call.
                Em5540ThinkOrderSet orderSetEm5540 = orderSet as Em5540ThinkOrderSet;
                if (orderSetEm5540 != null)
                {
                    switch (orderSetEm5540.ThinkOrder)
                    {
                        case ThinkOrder.Dead:
                            {
                                // IsForceDead makes Em5540Status.IsDead report true even while the
                                // damage controller still counts the enemy as alive. Setting
                                // health to zero as well also gives the damage side a dead state.
                                MyStatus.IsForceDead = true;
                                MyThink.myDamageController.setHealth(0.0f, -1);
                            }
                            break;
                        case ThinkOrder.Revive:
                            {
                                // The flag is cleared before resetBugs, which restores full health
                                // and recreates the bug effects, so IsDead turns false once both
                                // are done.
                                MyStatus.IsForceDead = false;
                                MyThink.resetBugs();
                            }
                            break;
                        case ThinkOrder.None:
                            {

                            }
                            break;
                    }

                    // The accepted set is kept for every enemy-specific order, including None.
                    MyOrderSet = orderSetEm5540;
                }

                switch (orderSet.CommonOrder)
                {
                    case CommonThinkOrder.None:
                        {

                        }
                        break;
                    case CommonThinkOrder.Wait:
                        {

                        }
                        break;
                    case CommonThinkOrder.Goto:
                        {

                        }
                        break;
                }

                // The base still processes every order set and returns the handle the caller
                // receives.
                return base.requestThinkOrder(orderSet);
            }
        }

        public override void setThinkState(AIThinkStateSet stateSet)
        {
            lock (LockObj)
            {
                base.setThinkState(stateSet);
                // The action controller sees the state set after the base has stored it.
                MyAction.onSetThinkStateSet(stateSet);
                {
                    Em5540ThinkStateSet stateSetEm5540 = stateSet as Em5540ThinkStateSet;
                    if (stateSetEm5540 != null)
                    {
                        var state = stateSetEm5540.ThinkState;
                    }
                    CommonThinkState state2 = stateSet.CommonState;
                }
            }
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);
            getAppearType<Appear.Type>(appearSet);
        }

        [Serializable]
        public class Appear
        {
            /// <summary>
            /// This single-value enum is the appear type that Em5540ThinkAppearSet is built on.
            /// </summary>
            public enum Type
            {
                Idle,
            }
        }
    }
}
