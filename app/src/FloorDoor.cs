/*
 * Runs a door through four motion-FSM states (Closed, Opening, Opened, Closing) and keeps its
 * collider, interaction and saved data in step with them. initializeMotionManager registers one
 * tag handler per state with MotionManager. On entry, each handler records CurrentState, toggles
 * collider layer 0 and saves; each frame it first applies any pending requestChangeState, then its
 * own transition. State and flags persist through OtherObjectSave: load in doStart turns the saved
 * state into ReturnState, which onOwnerTaskStarted applies once. FloorDoorCloseCollider feeds
 * contact counts back so an open door only auto-closes once nothing is near.
 */
using System;
using System.Threading;
using via;
using via.attribute;
using via.motion;
using System.CodeDom;
using Console = System.Console;
using app;
using app.Collision;
using via.physics;

namespace app
{
    [MenuCategory("Behavior/Props/FloorDoor/")]
    [UpdateOrder(-5)]
    public class FloorDoor : DoomsBehavior
    {
        /// <summary>
        /// Hashes that pick the motion FSM states each handler attaches to; StateName below holds
        /// the full names used to force those states.
        /// </summary>
        private static class MotionTag
        {
            public static readonly uint Closed = MotionDelegate.makeHash("Closed");
            public static readonly uint Opening = MotionDelegate.makeHash("Opening");
            public static readonly uint Opened = MotionDelegate.makeHash("Opened");
            public static readonly uint Closing = MotionDelegate.makeHash("Closing");
        }
        /// <summary>
        /// Unknown is the default value and means "no request" or "no saved state"; values are
        /// stored as int by save, so reordering them changes what saved data means.
        /// </summary>
        public enum State
        {
            Unknown,
            Closed,
            Opening,
            Opened,
            Closing,
        }
        private static class StateName
        {
            public const string Closed = "Closed";
            public const string Opening = "Opening";
            public const string Opened = "Opened";
            public const string Closing = "Closing";
        }

        private via.motion.MotionFsm MotionFsm;
        private MotionManager MotionManager;

        /// <summary>
        /// Needs initialize(GameObject) in doStart before any handler calls setLayerEnable on it.
        /// </summary>
        private Collision.CollidersAccessor CollidersAccessor = new app.Collision.CollidersAccessor();

        private InteractObjectBase Interact;
        private OtherObjectSave OtherObjectSave;

        /// <summary>
        /// Left at Unknown, onOwnerTaskStarted falls to its default branch and the door starts
        /// Closed.
        /// </summary>
        [DataMember]
        [Description("初期状態")]
        private State InitialState;

        [DataMember]
        [Description("開けられるか")]
        private bool IsOpenable = true;
        [DataMember]
        [Description("自動的に閉じるか")]
        private bool IsAutoClosable = true;

        /// <summary>
        /// CurrentState mirrors the FSM only for saving, RequestedState is an external override
        /// taken on the next Run, and ReturnState is the start state applied once when the owner
        /// task starts.
        /// </summary>
        private State CurrentState;
        private State RequestedState;
        private State ReturnState;

        /// <summary>
        /// Counts contacts that have not yet separated, so overlapping contacts keep it above zero;
        /// Interlocked keeps increments and decrements from being lost.
        /// </summary>
        private int EnterNeighborhoodCount = 0;

        // ゲッター
        private bool isInNeighborhood
        {
            get
            {
                return 0 < EnterNeighborhoodCount;
            }
        }

        // 他のデバイスの範囲内に入っているか
        private bool isInMotionRange
        {
            // As written it returns false, so the Closed handler enables interaction from
            // IsOpenable alone.
            get
            {
                return false;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            // Components must be gathered here because load in doStart reads OtherObjectSave.
            gatherComponents();

            // Default start state; load replaces it only when saved data exists.
            ReturnState = InitialState;
        }

        protected override void doStart()
        {
            base.doStart();

            // load runs before initializeMotionManager, so ReturnState is settled before the
            // task-start callback can read it.
            load();

            CollidersAccessor.initialize(GameObject);

            initializeMotionManager();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        /// <summary>
        /// Only stores the request; whichever state handler is running applies it on its next Run,
        /// and passing Unknown cancels a pending request.
        /// </summary>
        public void requestChangeState(State state)
        {
            RequestedState = state;
        }

        /// <summary>
        /// save also writes the current state alongside the flag, so the stored record stays
        /// complete.
        /// </summary>
        public void setOpenable(bool openable)
        {
            IsOpenable = openable;
            save();
        }

        public void setAutoClosable(bool closable)
        {
            IsAutoClosable = closable;
            save();
        }

        public void notifyEnterNeighborhood()
        {
            Interlocked.Increment(ref EnterNeighborhoodCount);
        }

        public void notifyLeaveNeighborhood()
        {
            Interlocked.Decrement(ref EnterNeighborhoodCount);
        }

        /// <summary>
        /// Closed: the door blocks and can be interacted with; a new successful interaction starts
        /// Opening.
        /// </summary>
        private void processClosed( MotionDelegate.AddTagHandlerParam param)
        {
            // Shared by the closures below; LateEnter snapshots the success count, so only
            // successes after entering Closed trigger opening, e.g. snapshot 3 and count 4 opens.
            int successCount = 0;
            param.Hashes.Add(MotionTag.Closed);

            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                CurrentState = State.Closed;

                // Collider layer 0 is enabled in every state except Opened.
                CollidersAccessor.setLayerEnable(0, true);

                if (Interact != null)
                {
                    successCount = Interact.InteractSuccessCount;
                }
                save();
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (checkRequestedStateHelper())
                {
                    return;
                }

                // Reapplied every frame, so a later setOpenable(false) disables interaction while
                // already closed.
                setActiveIntaract(IsOpenable && !isInMotionRange);

                if (Interact != null && successCount != Interact.InteractSuccessCount)
                {
                    MotionFsm.setCurrentStateFullName(StateName.Opening);
                }
            };

            // Disabling on exit makes Closed the only state with interaction active; the other
            // states also disable it on entry.
            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
                setActiveIntaract(false);
            };
        }

        /// <summary>
        /// Opening: keeps layer 0 enabled and moves to Opened when the motion on layer 0 finishes.
        /// </summary>
        private void processOpening(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.Opening);

            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                CurrentState = State.Opening;

                CollidersAccessor.setLayerEnable(0, true);

                setActiveIntaract(false);

                save();
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (checkRequestedStateHelper())
                {
                    return;
                }

                if(MotionManager.isMotionEnd(0))
                {
                    MotionFsm.setCurrentStateFullName(StateName.Opened);
                }
            };

            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
            };
        }

        /// <summary>
        /// Opened: layer 0 is disabled and the door closes on its own when allowed and nothing is
        /// near.
        /// </summary>
        private void processOpened(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.Opened);

            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                CurrentState = State.Opened;

                CollidersAccessor.setLayerEnable(0, false);

                setActiveIntaract(false);

                save();
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (checkRequestedStateHelper())
                {
                    return;
                }

                // Checked every frame, so the door stays open while EnterNeighborhoodCount is
                // above zero and closes as soon as it reaches zero.
                if (IsAutoClosable && !isInNeighborhood)
                {
                    MotionFsm.setCurrentStateFullName(StateName.Closing);
                }
            };

            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
            };
        }

        /// <summary>
        /// Closing: re-enables layer 0 at the start of the motion and becomes Closed when the
        /// layer-0 motion ends.
        /// </summary>
        private void processClosing(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.Closing);

            param.LateEnter = (MotionDelegate.HandlerArg arg) =>
            {
                CurrentState = State.Closing;

                CollidersAccessor.setLayerEnable(0, true);

                setActiveIntaract(false);

                save();
            };

            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                if (checkRequestedStateHelper())
                {
                    return;
                }

                if (MotionManager.isMotionEnd(0))
                {
                    MotionFsm.setCurrentStateFullName(StateName.Closed);
                }
            };

            param.LateExit = (MotionDelegate.HandlerArg arg) =>
            {
            };
        }

        /// <summary>
        /// Forces the FSM to RequestedState and clears it, returning true so the caller skips its
        /// own transition that frame; returns false with nothing pending.
        /// </summary>
        private bool checkRequestedStateHelper()
        {
            switch (RequestedState)
            {
                case State.Closed:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Closed);
                    }
                    break;

                case State.Opening:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Opening);
                    }
                    break;

                case State.Opened:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Opened);
                    }
                    break;

                case State.Closing:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Closing);
                    }
                    break;

                default:
                    {
                        return false;
                    }
            }

            RequestedState = State.Unknown;

            return true;
        }

        /// <summary>
        /// Registered as the owner task-start callback; maps ReturnState to an FSM state name.
        /// </summary>
        private void onOwnerTaskStarted(MotionManager.TaskChangeArg arg)
        {
            switch (ReturnState)
            {
                case State.Closed:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Closed);
                    }
                    break;

                case State.Opening:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Opening);
                    }
                    break;

                case State.Opened:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Opened);
                    }
                    break;

                case State.Closing:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Closing);
                    }
                    break;

                // Unknown, and any value outside the four states, starts the door Closed.
                default:
                    {
                        MotionFsm.setCurrentStateFullName(StateName.Closed);
                    }
                    break;
            }

            // Cleared after use, so a later task start with no new load also lands in Closed.
            ReturnState = State.Unknown;
        }

        /// <summary>
        /// No-op without OtherObjectSave; called from every state entry and from both setters.
        /// </summary>
        private void save()
        {
            if (OtherObjectSave == null)
            {
                return;
            }

            // Slot 0 flags that valid data was written; load ignores the other slots until it is
            // true.
            OtherObjectSave.OtherBool[0] = true;
            OtherObjectSave.OtherBool[1] = IsOpenable;
            OtherObjectSave.OtherBool[2] = IsAutoClosable;

            OtherObjectSave.OtherInt[0] = (int)CurrentState;
        }

        /// <summary>
        /// Restores flags and CurrentState, then picks a resting ReturnState rather than resuming
        /// mid-motion.
        /// </summary>
        private void load()
        {
            if (OtherObjectSave == null || OtherObjectSave.OtherBool[0] == false)
            {
                return;
            }

            IsOpenable = OtherObjectSave.OtherBool[1];
            IsAutoClosable = OtherObjectSave.OtherBool[2];

            CurrentState = (State)OtherObjectSave.OtherInt[0];

            State returnState = State.Unknown;
            switch (CurrentState)
            {
                case State.Unknown:
                    {
                        returnState = InitialState;
                    }
                    break;

                // Saved Opening or Opened resumes as Closed when auto-closing, otherwise as
                // Opened; for example, Opening with IsAutoClosable false skips the animation and
                // starts Opened.
                case State.Opening:
                case State.Opened:
                    {
                        returnState = IsAutoClosable ? State.Closed : State.Opened;
                    }
                    break;

                // Closing finishes as Closed, and an unrecognised saved integer also maps here.
                case State.Closed:
                case State.Closing:
                default:
                    {
                        returnState = State.Closed;
                    }
                    break;
            }

            ReturnState = returnState;
        }

        /// <summary>
        /// Interact is searched in child objects, and the others on this object; any may be absent,
        /// and each use checks for null except MotionFsm, which is only used by handlers registered
        /// when MotionManager exists.
        /// </summary>
        private void gatherComponents()
        {
            MotionFsm = GameObject.getComponent<via.motion.MotionFsm>();
            MotionManager = GameObject.getComponent<MotionManager>();

            Interact = Util.getComponentInChildren<InteractObjectBase>(GameObject);
            OtherObjectSave = GameObject.getComponent<OtherObjectSave>();
        }

        private void releaseComponents()
        {
            MotionFsm = null;
            MotionManager = null;

            Interact = null;

            OtherObjectSave = null;
        }

        /// <summary>
        /// Without a MotionManager no handlers or callback are registered, so the door never
        /// changes state or saves.
        /// </summary>
        private void initializeMotionManager()
        {
            if (MotionManager != null)
            {
                Action<MotionDelegate.AddTagHandlerParam>[] actions = new Action<MotionDelegate.AddTagHandlerParam>[] {
                    processClosed,
                    processOpening,
                    processOpened,
                    processClosing,
                };
                MotionManager.addOwnerDelegates(actions);
                MotionManager.addOwnerTaskStarted(onOwnerTaskStarted);
            }
        }

        private void setActiveIntaract(bool active)
        {
            if (Interact != null)
            {
                Interact.IsEnable = active;
            }
        }
    }

    /// <summary>
    /// Trigger that counts what is near the door: each contact increments the parent FloorDoor's
    /// neighborhood count and each separation decrements it, holding an open door open.
    /// </summary>
    [MenuCategory("Behavior/Props/FloorDoor/")]
    public class FloorDoorCloseCollider : DoomsBehavior, IColliders
    {
        private FloorDoor FloorDoor;

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        public void onContact(CollisionInfo collisionInfo)
        {
            if (FloorDoor != null)
            {
                FloorDoor.notifyEnterNeighborhood();
            }
        }

        public void onOverlapping(CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(CollisionInfo collisionInfo)
        {
            if (FloorDoor != null)
            {
                FloorDoor.notifyLeaveNeighborhood();
            }
        }

        private void gatherComponents()
        {
            // Found in a parent object; when none exists, the contact callbacks do nothing.
            FloorDoor = Util.getComponentInParent<FloorDoor>(GameObject);
        }

        private void releaseComponents()
        {
            FloorDoor = null;
        }
    }
}
