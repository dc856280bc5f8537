/*
 * Holds the shared base for em3000 command actions, plus its idle, battle-idle and rest actions.
 * Base.setup looks up and caches the owner's components, the optional head mesh and the player's
 * status, and sets the movement controller's sub-adjust offset. start clears the per-action
 * forward-step flag, and end refreshes the rank manager. Subclasses read the cache through
 * protected properties, query sequence-track flags per motion layer through the isSeq helpers, and
 * call updateForwardStep during an action to launch at most one step toward the think target.
 * ActionType is a small mutable record of action ID, type and next value.
 */
using app.SequenceTrackObject;
using System;
using System.Linq;
using via;
using via.attribute;
using via.physics;

namespace app.Em3000.Action
{
    /// <summary>
    /// Plain holder; the constructor sets only ID and Type, so Next is 0 until it is assigned.
    /// </summary>
    public class ActionType
    {
        int _ID;
        int _Type;
        int _Next;

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public int Next
        {
            get { return _Next; }
            set { _Next = value; }
        }

        public ActionType(int actionID, int actionType)
        {
            ID = actionID;
            Type = actionType;
        }
    }

    /// <summary>
    /// Every cached field is filled in setup, so the properties below are meaningful only after
    /// setup has run.
    /// </summary>
    public abstract class Base : EnemyCommandActionBase
    {
        public override void setup(GameObject owner, CommandActionController actionController)
        {
            base.setup(owner, actionController);

            _MyMovementController = owner.getComponent<MovementController>();
            _MotionManager = owner.getComponent<MotionManager>();
            _SmoothAnimator = owner.getComponent<SmoothAnimator>();
            _SequenceController = owner.getComponent<SequenceController>();
            _RequestSetCollider = owner.getComponent<RequestSetCollider>();
            _MyStepForward = owner.getComponent<StepForward>();
            _MyEnemyGrapple = owner.getComponent<EnemyGrappleBase>();
            _MyEnemyRankManager = owner.getComponent<EnemyRankManager>();
            _MyHitController = owner.getComponent<Collision.HitController>();
            _Em3000Action = owner.getComponent<Em3000ActionController>();
            _Em3000Strike = owner.getComponent<Em3000StrikeController>();
            _Em3000Damage = owner.getComponent<Em3000DamageController>();
            _Em3000Status = Util.getCharacterStatus<IEm3000Status>(owner);
            _MyThink = owner.getComponent<Em3000Think>();
            _Mesh = owner.getComponent<via.render.Mesh>();
            // The head mesh comes from a child named Em3000Head, searched at any depth; without
            // that child, MyHeadMesh stays null.
            var head = Util.findChildRecursively(owner, "Em3000Head");
            if(head != null) _HeadMesh = head.getComponent<via.render.Mesh>();
            // PlayerStatus is captured once at setup; if there is no player then, it stays null
            // afterwards.
            var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            if(player != null) _PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(player);

            // Applies the default z offset of 0.35 each time setup runs.
            MyMovementController.SubAdjustOffset.z = _DefaultSubAdjustOffset;
        }

        public override void start(ActionCode actionCode)
        {
            base.start(actionCode);

            // Clearing the flag here lets updateForwardStep launch a step again in the new action.
            _ForwardStepFlag = false;
        }

        public override void end()
        {
            base.end();
            // The rank manager is refreshed after the base end logic on every action end; Rest
            // adds its own step after this.
            MyEnemyRankManager.upToDate();
        }

        /// <summary>
        /// True when the layer container holds at least one layer; an empty container gives false.
        /// </summary>
        protected bool checkLayerCount(via.motion.Motion.WrappedArrayContainer_Layer layer)
        {
            if (0 < layer.Count)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when there is no sequence controller. Otherwise each call of the lambda
        /// for an EnemyCommonTrack on the given layer overwrites the flag, so the result comes from
        /// the last track visited, or is false if the lambda never runs.
        /// </summary>
        protected bool isSeqEnd(int layerIndex)
        {
            if(MySequenceController == null)
            {
                return false;
            }

            bool isSeqEnd = false;
            MySequenceController.foreachTrackObj<EnemyCommonTrack>(layerIndex, _EnemyCommonTrack, (SequenceTrackObject.EnemyCommonTrack track) =>
            {
                isSeqEnd = track.IsSeqEnd;
            });

            return isSeqEnd;
        }

        /// <summary>
        /// Same pattern as isSeqEnd, but reads Em3000Track; isSeqDamageRun, isSeqDamageDown,
        /// isSeqMessage and isSeqGetWeapon below differ only in the flag they copy.
        /// </summary>
        protected bool isSeqCombo(int layerIndex)
        {
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeqCombo = false;
            MySequenceController.foreachTrackObj<Em3000Track>(layerIndex, _EnemyTrack, (SequenceTrackObject.Em3000Track track) =>
            {
                isSeqCombo = track.IsSeqCombo;
            });

            return isSeqCombo;
        }

        protected bool isSeqDamageRun(int layerIndex)
        {
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeqDamageRun = false;
            MySequenceController.foreachTrackObj<Em3000Track>(layerIndex, _EnemyTrack, (SequenceTrackObject.Em3000Track track) =>
            {
                isSeqDamageRun = track.IsSeqDamageRun;
            });

            return isSeqDamageRun;
        }

        protected bool isSeqDamageDown(int layerIndex)
        {
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeqDamageDown = false;
            MySequenceController.foreachTrackObj<Em3000Track>(layerIndex, _EnemyTrack, (SequenceTrackObject.Em3000Track track) =>
            {
                isSeqDamageDown = track.IsSeqDamageDown;
            });

            return isSeqDamageDown;
        }

        protected bool isSeqMessage(int layerIndex)
        {
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeqMessage = false;
            MySequenceController.foreachTrackObj<Em3000Track>(layerIndex, _EnemyTrack, (SequenceTrackObject.Em3000Track track) =>
            {
                isSeqMessage = track.IsSeqMessage;
            });

            return isSeqMessage;
        }

        protected bool isSeqGetWeapon(int layerIndex)
        {
            if (MySequenceController == null)
            {
                return false;
            }

            bool isSeqGetWeapon = false;
            MySequenceController.foreachTrackObj<Em3000Track>(layerIndex, _EnemyTrack, (SequenceTrackObject.Em3000Track track) =>
            {
                isSeqGetWeapon = track.IsSeqGetWeapon;
            });

            return isSeqGetWeapon;
        }

        /// <summary>
        /// Launches at most one forward step per action; once a step starts, _ForwardStepFlag
        /// blocks later calls until start clears it.
        /// </summary>
        protected void updateForwardStep()
        {
            if (_ForwardStepFlag) return;

            var dist = 0f;
            // The step distance comes from the think component's directive for the current battle
            // mode; any mode not listed keeps 0.
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    dist = MyThink.BattleDirective.chapter3Battle1.ForwardStepDist;
                    break;
                case Em3000Think.Mode.Chapter3Battle1Final:
                case Em3000Think.Mode.Em8000Axe:
                    dist = MyThink.BattleDirectiveAxe.ForwardStepDist;
                    break;
                case Em3000Think.Mode.Chapter3Battle2:
                    dist = MyThink.BattleDirective.chapter3Battle2.ForwardStepDist;
                    break;
            }

            // No step when the mode gives no positive distance; the flag stays clear, so a later
            // call can still step.
            if (dist <= 0f) return;

            // Waits for the status to report the step start; until then, each call returns without
            // setting the flag.
            if (MyStatus.isStepForwardStart)
            {
                _ForwardStepFlag = true;
                var diff = MyThink.Target.Transform.Position - Owner.Transform.Position;
                var normDiff = MathEx.normalize(diff);
                // The goal lies stepDist along the unit direction to the target, unless the target
                // is within that distance in the XZ plane, in which case the goal is the target's
                // own position. For example, with stepDist 2, a target 1.5 away (2.25 ≤ 4) yields
                // the target position, while one 5 away (25 > 4) yields a point 2 along the way.
                var distXZSq = MathEx.distanceXZSq(MyThink.Target, Owner);
                var stepDist = dist;
                var goalPos = Owner.Transform.Position + (normDiff * (stepDist));
                if (distXZSq <= MathEx.sq(stepDist))
                {
                    goalPos = Owner.Transform.Position + diff;
                }
                MyStepForward.GoalPosition = goalPos;
                // Composes the current rotation with the arc from the current Z axis to the target
                // direction, so the goal rotation faces the target.
                var goalRot = Owner.Transform.Rotation * via.quaternion.makeRotationArc(Owner.Transform.AxisZ, normDiff);
                MyStepForward.GoalRotation = goalRot;
                MyStepForward.IsStart = true;
            }
        }

        /// <summary>
        /// Track objects handed to foreachTrackObj by every isSeq helper on this action.
        /// </summary>
        protected EnemyCommonTrack _EnemyCommonTrack = new EnemyCommonTrack();
        protected Em3000Track _EnemyTrack = new Em3000Track();

        protected MovementController _MyMovementController;
        protected MotionManager _MotionManager;
        protected SmoothAnimator _SmoothAnimator;
        protected RequestSetCollider _RequestSetCollider;
        protected StepForward _MyStepForward;
        protected SequenceController _SequenceController;
        protected EnemyGrappleBase _MyEnemyGrapple;
        protected EnemyRankManager _MyEnemyRankManager;
        protected Collision.HitController _MyHitController;
        protected Em3000ActionController _Em3000Action;
        protected Em3000StrikeController _Em3000Strike;
        protected Em3000DamageController _Em3000Damage;
        protected IEm3000Status _Em3000Status;
        protected Em3000Think _MyThink;
        protected via.render.Mesh _Mesh;
        protected via.render.Mesh _HeadMesh;
        protected IPlayerStatus _PlayerStatus;

        protected MovementController MyMovementController
        {
            get { return _MyMovementController; }
        }

        protected MotionManager MyMotionManager
        {
            get { return _MotionManager; }
        }

        protected SmoothAnimator MySmoothAnimator
        {
            get { return _SmoothAnimator; }
        }

        protected SequenceController MySequenceController
        {
            get { return _SequenceController; }
        }

        protected RequestSetCollider MyRequestSetCollider
        {
            get { return _RequestSetCollider; }
        }

        protected StepForward MyStepForward
        {
            get { return _MyStepForward; }
        }

        protected EnemyGrappleBase MyEnemyGrapple
        {
            get { return _MyEnemyGrapple; }
        }

        protected EnemyRankManager MyEnemyRankManager
        {
            get { return _MyEnemyRankManager; }
        }

        protected Collision.HitController MyHitController
        {
            get { return _MyHitController; }
        }

        protected Em3000ActionController MyAction
        {
            get { return _Em3000Action; }
        }

        protected Em3000StrikeController MyStrike
        {
            get { return _Em3000Strike; }
        }

        protected Em3000DamageController MyDamage
        {
            get { return _Em3000Damage; }
        }

        protected IEm3000Status MyStatus
        {
            get { return _Em3000Status; }
        }

        protected Em3000Think MyThink
        {
            get { return _MyThink; }
        }

        protected via.render.Mesh MyMesh
        {
            get { return _Mesh; }
        }

        protected via.render.Mesh MyHeadMesh
        {
            get { return _HeadMesh; }
        }

        protected IPlayerStatus PlayerStatus
        {
            get { return _PlayerStatus; }
        }


        protected float _DefaultSubAdjustOffset = 0.35f;
        protected float _DownSubAdjustOffset = -0.5f;

        protected bool _ForwardStepFlag;
    }

    public class Idle : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Idle; }
        }

        public override uint commandID
        {
            get { return Command.Em3000CommandID.Idle; }
        }

        /// <summary>
        /// Any next action may interrupt Idle.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            return true;
        }

        public override bool request(ActionCode actionCode)
        {
            // requestAction is called without a tag here, so the tag has to be placed in
            // RequestParam first.
            RequestParam.TagHash = Em3000ActionTag.Idle;
            return requestAction();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.Idle);
            // isPushbackWeapon is called with true on entering and false on leaving the Idle tag,
            // so that setting is on only while Idle plays.
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                MyAction.isPushbackWeapon(true);
            };
            param.Exit = (MotionDelegate.HandlerArg arg) =>
            {
                MyAction.isPushbackWeapon(false);
            };
        }
    }

    public class IdleBattle : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.IdleBattle; }
        }

        public override uint commandID
        {
            get { return Command.Em3000CommandID.IdleBattle; }
        }

        public override bool isPermitToNext(ActionCode next)
        {
            return true;
        }

        public override bool request(ActionCode actionCode)
        {
            RequestParam.TagHash = Em3000ActionTag.IdleBattle;
            return requestAction();
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.IdleBattle);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Ends the action on any tick where MyAction.IsAttackEnd is false; otherwise the
                // action keeps running.
                if (!MyAction.IsAttackEnd) isActionEnd = true;
            };
        }
    }

    public class Rest : Base
    {
        public override int ID
        {
            get { return (int)ActionNo.Rest; }
        }

        public override uint commandID
        {
            get { return Command.Em3000CommandID.Rest; }
        }

        /// <summary>
        /// Values 0 to 5 map one-to-one to the Rest1 to Rest6 tags in request.
        /// </summary>
        public enum Type
        {
            Rest1 = 0,
            Rest2,
            Rest3,
            Rest4,
            Rest5,
            Rest6,
        }

        /// <summary>
        /// Only the five escape-warp actions can cut into Rest; everything else follows the base
        /// rule.
        /// </summary>
        public override bool isPermitToNext(ActionCode next)
        {
            if (next.No == (int)ActionNo.EscapeEntranceWarp1)
            {
                return true;
            }
            if (next.No == (int)ActionNo.EscapeEntranceWarp2)
            {
                return true;
            }
            if (next.No == (int)ActionNo.EscapeTooFarWarp1)
            {
                return true;
            }
            if (next.No == (int)ActionNo.EscapeTooFarWarp2)
            {
                return true;
            }
            if (next.No == (int)ActionNo.EscapeSafeRoomWarp)
            {
                return true;
            }
            return base.isPermitToNext(next);
        }

        public override bool request(ActionCode actionCode)
        {
            // Picks the tag from actionCode.Type; for example, Type 2 selects Rest3. A type
            // outside 0 to 5 returns false without requesting anything.
            if(actionCode.Type == (int)Type.Rest1)
            {
                RequestParam.TagHash = Em3000ActionTag.Rest1;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Rest2)
            {
                RequestParam.TagHash = Em3000ActionTag.Rest2;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Rest3)
            {
                RequestParam.TagHash = Em3000ActionTag.Rest3;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Rest4)
            {
                RequestParam.TagHash = Em3000ActionTag.Rest4;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Rest5)
            {
                RequestParam.TagHash = Em3000ActionTag.Rest5;
                return requestAction();
            }
            if (actionCode.Type == (int)Type.Rest6)
            {
                RequestParam.TagHash = Em3000ActionTag.Rest6;
                return requestAction();
            }
            return false;
        }

        public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3000ActionTag.Rest1);
            param.Hashes.Add(Em3000ActionTag.Rest2);
            param.Hashes.Add(Em3000ActionTag.Rest3);
            param.Hashes.Add(Em3000ActionTag.Rest4);
            param.Hashes.Add(Em3000ActionTag.Rest5);
            param.Hashes.Add(Em3000ActionTag.Rest6);
            param.Enter = (MotionDelegate.HandlerArg arg) =>
            {
                // Clears MyAction.IsWalkEnd whenever any of the six rest motions begins.
                MyAction.IsWalkEnd = false;
            };
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // Ends when the sequence track flags the end, or otherwise when the smooth
                // animator reports it is nearly at the end; the early return skips the second
                // check.
                if (isSeqEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                    return;
                }
                if (MySmoothAnimator.isNearlyEndExecuting)
                {
                    isActionEnd = true;
                }
            };
        }

        public override void end()
        {
            base.end();
            // Starts the rest delay timer after the base end steps, including the rank refresh.
            MyAction.setRestDelayTimer();
        }
    }

}
