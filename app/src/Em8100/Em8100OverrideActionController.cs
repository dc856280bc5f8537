/*
 * Builds override animation actions from a motion bank and motion ID, then pushes them into the
 * slots of the inherited override controller. The set methods keep their latest action in a field
 * that can be read back. The multi and play methods only return their action to the caller. A
 * negative motion ID means no action: the field is cleared, or null is returned, and nothing is
 * pushed. On start, registerProcess is handed to MotionManager; it lists action tag hashes and
 * installs Enter and Exit handlers that switch IsCanOverrideAnimation on and off.
 */
using via;
using via.attribute;
using via.motion;
using via.behaviortree;

namespace app.Em8100
{
    public class Em8100OverrideActionController : OverrideActionController
    {
        /// <summary>
        /// Holds the action from the last setOverrideBaseAction call, or null if that call had a
        /// negative motion ID.
        /// </summary>
        OverrideAction _OverrideBaseAction = null;
        public OverrideAction OverrideBaseAction { get { return _OverrideBaseAction; } }

        /// <summary>
        /// Holds the action from the last setOverrideLayerAction call, with the same null rule.
        /// </summary>
        OverrideAction _OverrideLayerAction = null;
        public OverrideAction OverrideLayerAction { get { return _OverrideLayerAction; } }

        /// <summary>
        /// Holds the action from the last setAddBlendAction call. The play methods, which push into
        /// the same HighAction slot, never update it.
        /// </summary>
        OverrideAction _AddBlendAction = null;
        public OverrideAction AddBlendAction { get { return _AddBlendAction; } }

        /// <summary>
        /// Every slot gets the same bank, 5.
        /// </summary>
        public override uint getMotionBankID(OverrideAction.Slot slot)
        {
            return 5;
        }

        /// <summary>
        /// Every slot gets joint mask 2, the same value the set methods use as their default
        /// jointMaskID.
        /// </summary>
        public override uint getJointMaskID(OverrideAction.Slot slot)
        {
            return 2;
        }

        // スタンダード上書きシステム
        public void setOverrideBaseAction(uint motionBankID, int motionID, uint jointMaskID = 2)
        {
            // Cleared first, so a negative motion ID leaves the property null instead of still
            // pointing at the previous action.
            _OverrideBaseAction = null;

            // The ID is an int so that callers can pass a negative value for "none". It is cast to
            // uint only after this check; cast directly, -1 would become 4294967295.
            if (motionID >= 0)
            {
                _OverrideBaseAction = new OverrideBaseAction(motionBankID, (uint)motionID, jointMaskID);
            }

            if (_OverrideBaseAction != null)
            {
                // The base action goes into Slot.Action.
                pushBaseAction(OverrideAction.Slot.Action, _OverrideBaseAction);
            }
        }

        /// <summary>
        /// The action is pushed onto the chosen layer (Layer1 by default) and returned, but it is
        /// not stored in any field. Several of these can therefore be active on different layers
        /// while OverrideBaseAction stays unchanged.
        /// </summary>
        public OverrideAction setOverrideBaseMultiAction(uint motionBankID, int motionID, uint jointMaskID = 2,
            OverrideAction.Layer layer = OverrideAction.Layer.Layer1)
        {
            if (motionID >= 0)
            {
                OverrideBaseAction action = new OverrideBaseAction(motionBankID, (uint)motionID, jointMaskID);

                if (action != null)
                {
                    pushBaseMultiAction(layer, action);
                }

                return action;
            }
            return null;
        }

        // レイヤーシステム
        public void setOverrideLayerAction(uint motionBankID, int motionID, uint jointMaskID = 2)
        {
            // Follows the same clear, build and push order as setOverrideBaseAction, but builds an
            // OverrideLayerAction and stores it in its own field.
            _OverrideLayerAction = null;

            if (motionID >= 0)
            {
                _OverrideLayerAction = new OverrideLayerAction(motionBankID, (uint)motionID, jointMaskID);
            }

            if (_OverrideLayerAction != null)
            {
                // Pushed with pushBaseAction into Slot.Action, the same slot that
                // setOverrideBaseAction uses.
                pushBaseAction(OverrideAction.Slot.Action, _OverrideLayerAction);
            }
        }

        // 加算ブレンドシステム
        public void setAddBlendAction(uint motionBankID, int motionID, uint jointMaskID)
        {
            // Unlike the other set methods, jointMaskID has no default here and must be given.
            _AddBlendAction = null;

            if (motionID >= 0)
            {
                _AddBlendAction = new AdditiveDamageAction(motionBankID, (uint)motionID, jointMaskID);
            }

            if (_AddBlendAction != null)
            {
                // Additive actions go into Slot.HighAction rather than Slot.Action.
                pushBaseAction(OverrideAction.Slot.HighAction, _AddBlendAction);
            }
        }

        /// <summary>
        /// Plays a one-shot additive action in HighAction, built without a joint mask argument.
        /// Only the returned reference lets the caller track it, since AddBlendAction is left
        /// untouched.
        /// </summary>
        public OverrideAction playAddBlendAction(uint motionBankID, int motionID)
        {
            if (motionID >= 0)
            {
                AdditiveDamageAction action = new AdditiveDamageAction(motionBankID, (uint)motionID);
                pushBaseAction(OverrideAction.Slot.HighAction, action);
                return action;
            }
            return null;
        }

        /// <summary>
        /// Same as playAddBlendAction, but builds the looping additive action.
        /// </summary>
        public OverrideAction playLoopAddBlendAction(uint motionBankID, int motionID)
        {
            if (motionID >= 0)
            {
                AdditiveLoopDamageAction action = new AdditiveLoopDamageAction(motionBankID, (uint)motionID);
                pushBaseAction(OverrideAction.Slot.HighAction, action);
                return action;
            }
            return null;
        }

        public OverrideAction createOverrideAction(int actionNo)
        {
            // Casting an int to an enum never throws, so any number is accepted here. Only the
            // value equal to Test produces an action; every other value returns null.
            OverrideActionNo no = (OverrideActionNo)actionNo;

            if (no == OverrideActionNo.Test)
            {
                return new TestOverrideAction();
            }
            return null;
        }

        /// <summary>
        /// Handed to MotionManager in doStart. It adds each listed tag hash to the parameter,
        /// including the three drop tags taken from the damage action's Tag class, and sets the
        /// Enter, Run and Exit callbacks for those tags.
        /// </summary>
        public void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em8100ActionTag.Idle);

            param.Hashes.Add(Em8100ActionTag.IdleR);
            param.Hashes.Add(Em8100ActionTag.IdleL);
            param.Hashes.Add(Em8100ActionTag.Base_IdleR);
            param.Hashes.Add(Em8100ActionTag.Base_IdleL);

            param.Hashes.Add(Em8100ActionTag.IdleStand);
            param.Hashes.Add(Em8100ActionTag.IdleStandR);
            param.Hashes.Add(Em8100ActionTag.IdleStandL);
            param.Hashes.Add(Em8100ActionTag.IdleGrab);

            param.Hashes.Add(Em8100ActionTag.TurnR);
            param.Hashes.Add(Em8100ActionTag.TurnL);
            param.Hashes.Add(Em8100ActionTag.Turn180);
            param.Hashes.Add(Em8100ActionTag.TurnRR90);
            param.Hashes.Add(Em8100ActionTag.TurnRL90);
            param.Hashes.Add(Em8100ActionTag.TurnRL180);
            param.Hashes.Add(Em8100ActionTag.TurnLL90);
            param.Hashes.Add(Em8100ActionTag.TurnLR90);
            param.Hashes.Add(Em8100ActionTag.TurnLR180);

            param.Hashes.Add(Em8100ActionTag.StandTurnR);
            param.Hashes.Add(Em8100ActionTag.StandTurnL);
            param.Hashes.Add(Em8100ActionTag.StandTurnRL45);
            param.Hashes.Add(Em8100ActionTag.StandTurnRL90);
            param.Hashes.Add(Em8100ActionTag.StandTurnLR45);
            param.Hashes.Add(Em8100ActionTag.StandTurnLR90);

            param.Hashes.Add(Em8100ActionTag.StrikeR);
            param.Hashes.Add(Em8100ActionTag.StrikeL);

            param.Hashes.Add(Em8100ActionTag.StrikeBeamR);
            param.Hashes.Add(Em8100ActionTag.StrikeBeamL);
            param.Hashes.Add(Em8100ActionTag.TStrikeBeamR);
            param.Hashes.Add(Em8100ActionTag.TStrikeBeamL);

            param.Hashes.Add(Em8100ActionTag.StrikeGrabR);
            param.Hashes.Add(Em8100ActionTag.StrikeGrabL);

            param.Hashes.Add(Em8100ActionTag.StrikeStandR);
            param.Hashes.Add(Em8100ActionTag.StrikeStandL);

            param.Hashes.Add(Em8100ActionTag.CleaveR);
            param.Hashes.Add(Em8100ActionTag.CleaveL);

            param.Hashes.Add(Em8100ActionTag.TailR);
            param.Hashes.Add(Em8100ActionTag.TailL);

            param.Hashes.Add(Em8100ActionTag.SupportStrikeR);
            param.Hashes.Add(Em8100ActionTag.SupportStrikeL);

            param.Hashes.Add(Em8100ActionTag.SupportStrikeBeamR);
            param.Hashes.Add(Em8100ActionTag.SupportStrikeBeamL);

            param.Hashes.Add(Em8100ActionTag.Splash);
            param.Hashes.Add(Em8100ActionTag.SplashGrab);

            param.Hashes.Add(Em8100ActionTag.GrabF);
            param.Hashes.Add(Em8100ActionTag.GrabR);
            param.Hashes.Add(Em8100ActionTag.GrabL);
            param.Hashes.Add(Em8100ActionTag.GrabBR);
            param.Hashes.Add(Em8100ActionTag.GrabBL);

            param.Hashes.Add(Em8100ActionTag.GrabClimb);
            param.Hashes.Add(Em8100ActionTag.Descend);

            param.Hashes.Add(Em8100ActionTag.LFront);
            param.Hashes.Add(Em8100ActionTag.LRight);
            param.Hashes.Add(Em8100ActionTag.LLeft);
            param.Hashes.Add(Em8100ActionTag.LBack);
            param.Hashes.Add(Em8100ActionTag.LGrab);

            param.Hashes.Add(app.Em8100.Action.Damage.Tag.DropStart);
            param.Hashes.Add(app.Em8100.Action.Damage.Tag.DropLoop);
            param.Hashes.Add(app.Em8100.Action.Damage.Tag.DropEnd);

            // Enter and Exit form a pair: the flag is raised on Enter and lowered on Exit, so it
            // stays true only between the two calls.
            param.Enter = (arg) =>
            {
                IsCanOverrideAnimation = true;
            };

            // Run is set to an empty handler, so nothing happens between Enter and Exit.
            param.Run = (arg) =>
            {
            };

            param.Exit = (arg) =>
            {
                IsCanOverrideAnimation = false;
            };
        }

        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void doStart()
        {
            base.doStart();

            // If MotionManager is null, registerProcess is never installed, and nothing in this
            // class ever sets IsCanOverrideAnimation.
            if (MotionManager != null)
            {
                MotionManager.addOwnerDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[] { registerProcess });
            }
        }
    }
}
