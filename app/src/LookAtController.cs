/*
 * Steers a character's gaze each frame by running look-at goals over a shared working memory.
 * Setters such as setLookAtTarget only write requests into that memory. update clears the LookAt
 * component's target, reads look-at tracks, applies the forbid rules, writes player and dialogue
 * targets, then runs the goal updater, whose active goal pushes a fresh position to LookAt.
 * doAwake must run first, since it builds the memory, binds the updater and creates the goals.
 */
using System;
using via;
using via.attribute;
using app.AI.CommonEvaluator;

namespace app
{
	[UpdateOrder(-10)] // 適当。他のより先に。ここで強制的に視線退避するので、なるべく早くしたい。が、character系という意味で-20はどうかと。
	public class LookAtController : DoomsBehavior, IDrawDebugText {
        [DataMember] private bool IsDebugDraw = false;
        protected LookAt LookAt;
        DialogueInfo DialogueInfo;
        SequenceController SequenceController;
        /// <summary>
        /// seqForbid is reset and recomputed in updateSequence before isForbidden reads it, so a
        /// value written from outside never takes effect.
        /// </summary>
        public bool forbid { get; set; }
        public bool forbidArea { get; set; }
        public bool seqForbid { get; set; }
        bool seqLookAtPlayer { get; set; }
        bool isExistLookAtTrack { get; set; }

        SequenceTrackObject.LookAtTrack LookAtTrack = new SequenceTrackObject.LookAtTrack();
        Speed CurrentSpeed;
        Speed FastSpeed = new Speed(360, 540);
        Speed NormalSpeed = new Speed(180, 270);
        Speed SlowSpeed = new Speed(180, 135);

        protected WorkingMemory LookAtMemory;

        /// <summary>
        /// Only records the request, for TargetLookAt to copy. A negative sec means no time limit;
        /// zero or more starts a timer of that length.
        /// </summary>
        public void setLookAtTarget(GameObject target, uint jointHash, float sec) {
            LookAtMemory.TargetParam.IsSet = true;
            LookAtMemory.TargetParam.Target = target;
            LookAtMemory.TargetParam.TargetJointHash = jointHash;
            LookAtMemory.TargetParam.TargetSec = sec;
        }

        public void clearTarget() {
            // Leaves IsSet true with a null target and zero seconds. TargetLookAt's precondition
            // then fails, while an already active TargetLookAt copies the null target, keeps its
            // last TargetPos and restarts its timer at zero.
            setLookAtTarget(null, 0, 0);
        }

        protected AI.GoalUpdater LookAtUpdater = new AI.GoalUpdater();


        /// <summary>
        /// The field defaults of 100 are always replaced, since the only constructor takes both
        /// values.
        /// </summary>
        public class Speed {
            public float MaxSpeedX = 100;
            public float MaxSpeedY = 100;
            public Speed(float x, float y) {
                MaxSpeedX = x;
                MaxSpeedY = y;
            }
        }

        /// <summary>
        /// TargetParam and TalkParam are consumed by applyParamIfSet; LookAtPositionParam stays set
        /// until a null position is handled.
        /// </summary>
        public class WorkingMemory {
            public LookAtBase.Param TargetParam = new LookAtBase.Param();
            public LookAtBase.Param TalkParam = new LookAtBase.Param();

            public LookAtPosition.Param LookAtPositionParam = new LookAtPosition.Param();
        }

        public abstract class LookAtBase : AI.AIGoal<LookAtController, WorkingMemory> {
            public class Param {
                public bool IsSet = false;
                public GameObject Target;
                public uint TargetJointHash;
                public float TargetSec;
            }

            /// <summary>
            /// TargetPos keeps the last computed position, so it is sent again when Target is null.
            /// </summary>
            protected vec3 TargetPos;
            protected GameObject Target;
            protected uint TargetJointHash;
            protected TinyTimer TargetTimer = new TinyTimer();

            // セットされていればセットして、その結果を返す
            protected virtual bool applyParamIfSet(Param p) {
                if (p.IsSet) {
                    Target = p.Target;
                    TargetJointHash = p.TargetJointHash;
                    // Example: TargetSec 2 starts an up-counting two-second timer, while TargetSec
                    // -1 clears the timer so the gaze has no limit. Resetting IsSet below means
                    // each request is applied once.
                    if (p.TargetSec < 0) {
                        TargetTimer.clear();
                    } else {
                        TargetTimer.set(p.TargetSec, false, TinyTimer.Mode.Up);
                    }
                    p.IsSet = false;
                    return true;
                }
                return false;
            }
        }

        public class TargetLookAt : LookAtBase {
            public override bool precondition() {
                if (Memory.TargetParam.IsSet && Memory.TargetParam.Target != null) {
                    return true;
                }
                return false;
            }

            protected override void activateOwn() {
                base.activateOwn();

                applyParamIfSet(Memory.TargetParam);
            }

            protected override bool processOwn() {
                // Applied again on every call, so a new setLookAtTarget replaces the target while
                // this goal is already active.
                applyParamIfSet(Memory.TargetParam);
                if (TargetTimer.isSet && TargetTimer.checkUpdate(false)) {
                    return true;
                }
                if (Target != null) {
                    TargetPos = Context.getLookAtPosition(Target, TargetJointHash);
                }
                // Sent on every call because update clears the LookAt target at the start of each
                // frame.
                Context.LookAt.setTargetPosition(TargetPos);

                return false;
            }

            protected override void terminateOwn() {
                base.terminateOwn();
            }
        }

        public class TalkLookAt : LookAtBase {
            public override bool precondition() {
                if (Memory.TalkParam.IsSet && Memory.TalkParam.Target != null) {
                    return true;
                }
                return false;
            }

            protected override void activateOwn() {
                base.activateOwn();

                applyParamIfSet(Memory.TalkParam);
            }

            protected override bool processOwn() {
                applyParamIfSet(Memory.TalkParam);
                // Without a timer this goal returns false before sending any position. update only
                // passes 0 or 1 seconds, though, so applyParamIfSet always sets the timer for talk
                // requests.
                if (TargetTimer.isSet) {
                    if (TargetTimer.checkUpdate(false)) {
                        return true;
                    }
                } else {
                    return false;
                }

                if (Target != null) {
                    TargetPos = Context.getLookAtPosition(Target, TargetJointHash);
                }
                Context.LookAt.setTargetPosition(TargetPos);

                return false;
            }

            protected override void terminateOwn() {
                base.terminateOwn();
            }
        }

        public class LookAtPosition : LookAtBase {
            public class Param {
                public bool IsSet = false;
                public vec3? Position;
            }

            public override bool precondition() {
                return Memory.LookAtPositionParam.IsSet && Memory.LookAtPositionParam.Position.HasValue;
            }

            protected override void activateOwn() {
                base.activateOwn();
            }

            protected override bool processOwn() {
                if (Memory.LookAtPositionParam.Position.HasValue) {
                    // Uses setTarget with the stored position, not setTargetPosition as the other
                    // goals do.
                    Context.LookAt.setTarget(Memory.LookAtPositionParam.Position.Value);
                } else {
                    // A null position, as written by clearLookAtPosition, clears the request so
                    // the return below is true.
                    Memory.LookAtPositionParam.IsSet = false;
                }

                return !Memory.LookAtPositionParam.IsSet;
            }


            protected override void terminateOwn() {
                base.terminateOwn();
            }
        }

        public void setLookAtPosition(vec3? pos) {
            // Clears the TargetLookAt request first, so a position request replaces any pending
            // target.
            clearTarget();
            LookAtMemory.LookAtPositionParam.IsSet = true;
            LookAtMemory.LookAtPositionParam.Position = pos;
        }

        public void clearLookAtPosition() {
            setLookAtPosition(null);
        }

        protected override void doAwake() {
            base.doAwake();
            LookAt = GameObject.getComponent<LookAt>();
            DialogueInfo = GameObject.getComponent<DialogueInfo>();
            SequenceController = GameObject.getComponent<SequenceController>();

            CurrentSpeed = NormalSpeed;

            // createMemory must come before setup hands the memory to the updater, and createGoal
            // runs last, once the updater is bound.
            LookAtMemory = createMemory();
            LookAtUpdater.setup(this, LookAtMemory);
            createGoal();
        }

        public sealed override void update() {
            // The LookAt component keeps a target this frame only if a goal sets one again below.
            LookAt.clearTarget();
            if (isExistLookAtTrack) {
                // Here isExistLookAtTrack still holds the previous frame's result, because
                // updateSequence runs just after.
                clearTarget();
            }
            updateSequence();

            // The early return skips updateBefore and the goals, leaving the target cleared above;
            // a track asking to look at the player overrides all three forbid flags.
            if (isForbidden() && !seqLookAtPlayer) {
                return;
            }
            updateBefore();
            if (isExistLookAtTrack) {
                if (seqLookAtPlayer) {
                    setLookAtTarget(ObjectManager.Instance.getPlayer(), PlayerJoint.Hash.Cam, 1);
                }
            }
            // Reset each frame to a null talk target, so TalkLookAt's precondition fails unless a
            // speaker or listener is found below.
            setLookAtTalkTarget(null, 0, 0);
            if (DialogueInfo != null) {
                if (DialogueInfo.isExistSpeaker()) {
                    var speakers = DialogueInfo.getSpeakerList();
                    if (speakers[0] != null) {
                        setLookAtTalkTarget(speakers[0], HumanJoint.Hash.Head, 1);
                    }
                }
                // Checked after the speaker, so the first listener wins when both exist. Example:
                // with speaker A and listener B, the talk target is B's head.
                if (DialogueInfo.isExistListener()) {
                    var listeners = DialogueInfo.getListenerList();
                    if (listeners[0] != null) {
                        setLookAtTalkTarget(listeners[0], HumanJoint.Hash.Head, 1);
                    }
                }
            }
            LookAtUpdater.update();
        }

        private void updateSequence() {
            seqForbid = false;
            isExistLookAtTrack = false;
            if (SequenceController != null) {
                // A forbidding track sets seqForbid and leaves the callback before LookAtPlayer is
                // read. With several set tracks, seqLookAtPlayer takes the value of the last
                // non-forbidding one visited.
                SequenceController.foreachTrackObjAtAllLayers(LookAtTrack, (SequenceTrackObject.LookAtTrack obj) => {
                    if (obj.IsSet) {
                        isExistLookAtTrack = true;
                        // 強制的に視線退避シーケンスか
                        if (obj.ForbidLookAt) {
                            seqForbid = true;
                            return;
                        }
                        // プレイヤーに視線退避シーケンスか(UdgからLookAtTrack操作する)
                        seqLookAtPlayer = obj.LookAtPlayer;
                    }
                });
            }
            // Cleared only when no track is set; if every set track forbids, seqLookAtPlayer keeps
            // its previous value.
            if (!isExistLookAtTrack) {
                seqLookAtPlayer = false;
            }
        }

        protected virtual WorkingMemory createMemory() {
            return new WorkingMemory();
        }

        protected virtual void createGoal() {
            // 利用可能な視線目標
            LookAtUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            LookAtUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
            LookAtUpdater.addBasicGoal(new TalkLookAt());
            LookAtUpdater.addBasicGoal(new TargetLookAt());
        }

        protected virtual void updateBefore() {
        }

        protected virtual void updateAfter() {
        }

        protected virtual bool isForbidden() {
            // Any one of the three flags forbids; Em2000LookAtController overrides this to return
            // false.
            if (forbid || forbidArea || seqForbid) { return true; }
            return false;
        }

        void setLookAtTalkTarget(GameObject target, uint jointHash, float sec) {
            LookAtMemory.TalkParam.IsSet = true;
            LookAtMemory.TalkParam.Target = target;
            LookAtMemory.TalkParam.TargetJointHash = jointHash;
            LookAtMemory.TalkParam.TargetSec = sec;
        }

        protected vec3 getLookAtPosition(GameObject target, uint jointHash) {
            var vec = target.Transform.Position;
            // Example: jointHash 0 yields the target's root position; any other hash uses that
            // joint's position.
            if (jointHash != 0) {
                var joint = target.Transform.getJointByHash(jointHash);
                vec = joint.Position;
            }
            return vec;
        }
    }
}
