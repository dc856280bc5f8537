/*
 * Base override controller for enemies. Restart registers registerProcess as a motion owner
 * delegate, so subclasses can add tag handlers. The two-argument pushDamageAction plays an
 * additive damage motion in the Tension slot.
 */
using System;
using via;
using app;

namespace app
{
    public class EnemyOverrideActionController : OverrideActionController
    {
        public virtual void pushDamageAction(uint motionBankID, int motionID)
        {
            // A negative motion ID leaves addBlendAction null, so nothing is pushed.
            addBlendAction = null;
            if (motionID >= 0)
            {
                addBlendAction = new AdditiveDamageAction(motionBankID, (uint)motionID);
            }

            if (addBlendAction != null)
            {
                pushBaseAction(OverrideAction.Slot.Tension, addBlendAction);
            }
        }

        public OverrideAction overrideAction { get; private set; }
        public OverrideAction addBlendAction { get; private set; }

        public override void restart()
        {
            base.restart();

            if (MotionManager != null)
            {
                // Registration happens only when a motion manager exists, so registerProcess is
                // never called without one.
                MotionManager.addOwnerDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[] { registerProcess });
            }
        }


        /// <summary>
        /// Empty hook; subclasses override it to add the tags they need.
        /// </summary>
        public virtual void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {

        }
    }
}
