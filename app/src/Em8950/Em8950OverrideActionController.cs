/*
 * Lets Em8950 play a one-shot additive damage motion over its animation, but only while the motion
 * manager is in a state tagged Idle_Move or MoveForward. restart hooks registerProcess into the
 * motion manager, and its Enter and Exit handlers raise and clear the permission flag.
 * setAddBlendAction checks that flag and an already-playing flag before it pushes a new action
 * into the Tension slot. The action's own activate and terminate callbacks set and clear the
 * playing flag, so any further request is dropped until the current motion ends.
 */
using System;
using via;
using via.attribute;
using System.Runtime.CompilerServices;
using app.Em8950.Action;

namespace app.Em8950
{
    public class Em8950OverrideActionController : OverrideActionController
    {
        public bool canOverrideAnimation
        {
            get
            {
                return this.IsCanOverrideAnimation;
            }
            set
            {
                // Writes from outside take effect only while the motion manager reports an
                // external task; otherwise the new value is silently ignored.
                if (this.MotionManager.isSetExternalTask)
                {
                    this.IsCanOverrideAnimation = value;
                }
            }
        }

        public bool isAddBlendDamage
        {
            get
            {
                return this.IsAddBlendDamage;
            }
        }

        public override void restart()
        {
            if (this.MotionManager != null)
            {
                this.MotionManager.addOwnerDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[]
                {
                    this.registerProcess
                });
            }
        }
        
        public void setAddBlendAction(uint motionBankID, int motionID)
        {
            if (!this.IsCanOverrideAnimation)
            {
                return;
            }
            if (this.IsAddBlendDamage)
            {
                return;
            }
            // Clearing first means a negative motionID leaves no action, so nothing is pushed.
            this.AddBlendDamageAction = null;
            if (motionID >= 0)
            {
                // A negative motionID is rejected before the cast, so the conversion to uint never
                // wraps.
                this.AddBlendDamageAction = new Em8950AddBlendDamageAction(motionBankID, (uint)motionID, this.AddBlendDamageEaseTime);
            }
            if (this.AddBlendDamageAction != null)
            {
                this.pushBaseAction(OverrideAction.Slot.Tension, this.AddBlendDamageAction);
                // IsAddBlendDamage is not set here but by the action's activate and terminate
                // callbacks, so it follows when the motion itself starts and stops.
                this.AddBlendDamageAction.onActivate = delegate ()
                {
                    this.IsAddBlendDamage = true;
                };
                this.AddBlendDamageAction.onTerminate = delegate ()
                {
                    this.IsAddBlendDamage = false;
                };
            }
        }

        public void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(app.Em8950.Action.Idle_Move.Tag.Idle_Move);
            param.Hashes.Add(app.Em8950.Action.MoveForward.Tag.MoveForward);

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                this.IsCanOverrideAnimation = true;
            };
            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
            };
            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                this.IsCanOverrideAnimation = false;
            };
        }
        
        /// <summary>
        /// Ease-in time handed to each new additive damage action, 0.4 by default.
        /// </summary>
        [DescriptionAttribute("AddBlendダメージの補間時間")]
        [DataMemberAttribute]
        private float AddBlendDamageEaseTime = 0.4f;

        private Em8950AddBlendDamageAction AddBlendDamageAction;

        private bool IsAddBlendDamage;
    }
}
