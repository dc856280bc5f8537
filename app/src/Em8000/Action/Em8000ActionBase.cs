using System.Collections.Generic;

namespace app.Em8000.Action
{
    /// <summary>
    /// Base for the Em8000 actions of the Em3000 body. Each action records, per motion tag, what
    /// the end of that tag's sequence means: the whole action is over, or the motion goes on to
    /// its next state.
    /// </summary>
    public abstract class Em8000ActionBase : app.Em3000.Action.Base
    {
        public enum SequenceEndType
        {
            /// <summary>The tag was not registered: its sequence end means nothing.</summary>
            None,
            ActionEnd,
            NextState,
        }

        /// <summary>
        /// Filled by registerProcess of the derived action.
        /// </summary>
        protected Dictionary<uint, SequenceEndType> DictTagSequenceEndType = new Dictionary<uint, SequenceEndType>();

        /// <summary>
        /// Clears the table, so the derived action registers its tags anew each time it registers.
        /// </summary>
        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            base.registerProcess(param);
            DictTagSequenceEndType.Clear();
        }

        protected SequenceEndType getSequenceEndType(uint tagHash)
        {
            SequenceEndType type;
            return DictTagSequenceEndType.TryGetValue(tagHash, out type) ? type : SequenceEndType.None;
        }

        /// <summary>Set once the running action has stopped the body for its strike.</summary>
        private bool IsAttackHitStopped;

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);
            IsAttackHitStopped = false;
        }

        /// <summary>
        /// While the player's chainsaw is sensed, a set track asking for it switches the attack
        /// collider back on (the same rule the controller applies on the sense itself).
        /// </summary>
        protected void checkResetAttackColliderEnable(MotionDelegate.HandlerArg arg, SequenceTrackObject.Em8000Track track)
        {
            forSensedChainsawTrack(arg, track, obj =>
            {
                if (obj.IsResetAttackColliderEnable)
                {
                    MyAction.setAttackColliderEnable(true);
                }
            });
        }

        /// <summary>
        /// While the player's chainsaw is sensed, a set track asking for it switches the attack
        /// collider off.
        /// </summary>
        protected void updateAttackColliderEnable(MotionDelegate.HandlerArg arg, SequenceTrackObject.Em8000Track track)
        {
            forSensedChainsawTrack(arg, track, obj =>
            {
                if (obj.IsSenseChainsaw_DeactivateAttackCollider)
                {
                    MyAction.setAttackColliderEnable(false);
                }
            });
        }

        private void forSensedChainsawTrack(MotionDelegate.HandlerArg arg, SequenceTrackObject.Em8000Track track, System.Action<SequenceTrackObject.Em8000Track> handler)
        {
            var sensor = MyAction != null ? MyAction.Em8000ChainsawDamageSensor : null;
            if (sensor == null || !sensor.isSensedChainsaw)
            {
                return;
            }
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em8000Track>(arg.LayerIndex, track, obj =>
            {
                if (obj.IsSet)
                {
                    handler(obj);
                }
            });
        }

        /// <summary>
        /// Hit stop: the first time the attack's strike lands while its track is set, the body's
        /// Base motion speed drops to 0; the controller brings Base back to 1 within half a second.
        /// </summary>
        protected void updateAttackHitStop(MotionDelegate.HandlerArg arg, SequenceTrackObject.Em8000Track track)
        {
            if (IsAttackHitStopped || MyAction == null || !MyAction.isStrikeMarked())
            {
                return;
            }
            bool isSet = false;
            MyAction.mySequenceController.doSomethingFromHighestWeightTrackObj<SequenceTrackObject.Em8000Track>(arg.LayerIndex, track, obj =>
            {
                isSet |= obj.IsSet;
            });
            if (isSet)
            {
                MyAction.setMotionSpeed(app.Em3000.Em3000ActionController.MotionSpeedControlGroup.Base, 0f);
                IsAttackHitStopped = true;
            }
        }

        /// <summary>
        /// Counts the squat-avoid achievement: the player is crouching within the achievement's
        /// avoid distance of this enemy when the track asks for the check.
        /// </summary>
        protected void checkAchievementAvoidBySquat()
        {
            var achievement = SingletonBehavior<Achievement>.Instance;
            var player = GameManager.getPlayer();
            if (achievement == null || player == null) return;
            var playerStatus = player.getComponent<PlayerStatus>();
            if (playerStatus == null || playerStatus.isCrouch == false) return;
            if (MathEx.distance(player, Owner) > achievement.avoidInTheSquatDistance) return;

            achievement.addCount(Achievement.VariablesTagID.CountOfAvoidBySquat);
            if (SingletonBehavior<Telemetry>.Instance != null)
            {
                SingletonBehavior<Telemetry>.Instance.addCountOthers(Telemetry.OtherCountType.CountOfAvoidInTheSquat);
            }
        }

        /// <summary>
        /// A hit by a stretcher in this frame cancels the action.
        /// </summary>
        protected void checkCancelByStretcher()
        {
            if (MyAction != null && MyAction.Em8000ActionStatus != null && MyAction.Em8000ActionStatus.IsHittedStretcher)
            {
                isActionEnd = true;
            }
        }
    }
}
