/*
 * Links the Em5570 AI to its components. On awake it caches the think, action controller and
 * status. It keeps the most recent Em5570 order set and forwards think states to the action
 * controller. It also turns appear requests into the think's currentAppearType, which the Appear
 * goal later reads and resets.
 */
using System;
using via;
using app.AI;
using app.AI.CommonGoal;
using app.Em5570;

namespace app
{
    [via.attribute.MenuCategory("Behavior/Enemy/Em5570/")]
    public class Em5570Order : EnemyOrder, IEm5570Order
    {
        [Serializable]
        public class Appear
        {
            public enum Type
            {
                None,
                Born,
                Gather,
            }
        }

        Em5570Think MyThink;
        Em5570ActionController MyAction;
        Em5570.Em5570ThinkOrderSet MyOrderSet;
        IEm5570Status MyStatus;

        protected override void doAwake()
        {
            base.doAwake();
            MyThink = GameObject.getComponent<Em5570Think>();
            MyAction = GameObject.getComponent<Em5570ActionController>();
            MyStatus = GameObject.getCharacterStatus<IEm5570Status>();
        }

        /// <summary>
        /// ThinkOrderの要求
        /// </summary>
        public override AIThinkOrderSetBase.Handle requestThinkOrder(AIThinkOrderSet orderSet)
        {
            lock (LockObj)
            {
                // Order sets of any other type leave the stored MyOrderSet unchanged, but they are
                // still passed on to the base.
                var thinkOrderSet = orderSet as Em5570.Em5570ThinkOrderSet;
                if (thinkOrderSet != null)
                {
                    MyOrderSet = thinkOrderSet;
                }

                return base.requestThinkOrder(orderSet);
            }
        }

        /// <summary>
        /// ThinkStateの反映
        /// </summary>
        public override void setThinkState(AIThinkStateSet stateSet)
        {
            lock (LockObj)
            {
                base.setThinkState(stateSet);
                // Runs after the base has applied the state, and under the same lock as order
                // requests, so the two calls do not interleave.
                MyAction.onSetThinkStateSet(stateSet);
            }
        }

        protected override void onAppear(AIThinkAppearSet appearSet)
        {
            base.onAppear(appearSet);

            // The appear set's type is read as Appear.Type. A value outside the three listed cases
            // leaves currentAppearType unchanged.
            Appear.Type type = getAppearType<Appear.Type>(appearSet);
            switch (type)
            {
                case Appear.Type.None:
                    {
                        MyThink.currentAppearType = Appear.Type.None;
                        break;
                    }
                case Appear.Type.Born:
                    {
                        MyThink.currentAppearType = Appear.Type.Born;
                        // Only Born raises IsAppearSet; the Appear goal clears it when it starts.
                        MyStatus.IsAppearSet = true;
                        break;
                    }
                case Appear.Type.Gather:
                    {
                        MyThink.currentAppearType = Appear.Type.Gather;
                        break;
                    }
            }
        }

        public override void onActivate(bool isUpdate, bool isDraw)
        {
            base.onActivate(isUpdate, isDraw);
        }
    }
}
