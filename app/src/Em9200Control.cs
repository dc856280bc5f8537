/*
 * Drives doors and a switch from motion tags on the animation of the NPC this component is
 * attached to. doStart registers three tag handlers with the NPC's MotionManager and one with its
 * GameEventActionController. On BackDoorOpen, the back door's MotionManager receives an external
 * task synced to the NPC's current frame. LivingDoorOpen and SecretSwitchMove set the matching
 * child MotionJackFsm state at that frame. BackDoorClose or the Pl_IntoKitchen global flag
 * releases the back door task, with IsBackDoorOpened ensuring the release runs once per opening.
 * The NpcToBackDoor handler ends the game event when the motion finishes or Npc_WalkCancelable is
 * set.
 */
using System;
using via;
using via.attribute;
using via.motion;

namespace app
{
    public class Em9200Control : NpcWalkAdjustControl
    {
        protected override void doStart()
        {
            base.doStart();
            // Tag handlers are registered only when a MotionManager exists; the Motion component
            // fetched next is read by the open handlers to copy the NPC's current frame.
            this.MotionManager = base.GameObject.getComponent<MotionManager>();
            if (this.MotionManager != null)
            {
                this.MotionManager.addOwnerDelegates(new Action<MotionDelegate.AddTagHandlerParam>[]
                {
                    this.registerDoorOpenProcess,
                    this.registerDoorCloseProcess,
                    this.registerSecretSwitchMoveProcess
                });
            }
            this.Motion = base.GameObject.getComponent<via.motion.Motion>();
            this.IsBackDoorOpened = false;
            // Unlike the MotionManager, the GameEventActionController is used without a null
            // check, so the object must carry one.
            this.GameEventActionController = base.GameObject.getComponent<GameEventActionController>();
            this.GameEventActionController.addProcess(new Action<MotionDelegate.AddTagHandlerParam>[]
            {
                new Action<MotionDelegate.AddTagHandlerParam>(this.registerNpcToBackDoorProcess_ForGameEventActionController)
            });
        }

        protected override void doUpdate()
        {
            base.doUpdate();
            // Checked every update: if the back door is open and the player has entered the
            // kitchen, the door task is released even though no BackDoorClose tag fired.
            if (this.IsBackDoorOpened && GameManager.getFsmGlobalBoolValue(Em9200Control.FlagName.Pl_IntoKitchen))
            {
                this.closeBackDoor();
            }
        }

        private void closeBackDoor()
        {
            // Both the BackDoorClose handler and doUpdate can reach this point; the guard lets
            // only the first call do the cleanup.
            if (this.IsBackDoorOpened)
            {
                if (this.BackDoorMotionManager != null)
                {
                    // Clears the external task set when the door opened; the flag below is reset
                    // even if no door MotionManager was recorded.
                    this.BackDoorMotionManager.clearExternalTask();
                }
                this.IsBackDoorOpened = false;
            }
        }

        private void registerNpcToBackDoorProcess_ForGameEventActionController(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em9200Control.MotionTagHash.NpcToBackDoor);
            // Runs while a motion tagged NpcToBackDoor plays; either the motion ending on its
            // layer or the Npc_WalkCancelable global flag marks the event as finished.
            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (this.MotionManager.isMotionEnd(arg.LayerIndex))
                {
                    this.GameEventActionController.isEventEnd = true;
                }
                if (GameManager.getFsmGlobalBoolValue(Em9200Control.FlagName.Npc_WalkCancelable))
                {
                    this.GameEventActionController.isEventEnd = true;
                }
            };
        }

        private void registerDoorOpenProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em9200Control.MotionTagHash.BackDoorOpen);
            param.Hashes.Add(Em9200Control.MotionTagHash.LivingDoorOpen);
            // One LateEnter serves both open tags: BackDoorOpen gets an external task on the door,
            // and the only other registered hash, LivingDoorOpen, just sets the jack state.
            param.LateEnter = delegate (MotionDelegate.HandlerArg arg)
            {
                if (arg.TagHash == Em9200Control.MotionTagHash.BackDoorOpen)
                {
                    // Door objects are found by child name under this NPC; if the child or its
                    // MotionJackFsm is missing, nothing happens and IsBackDoorOpened stays false.
                    GameObject gameObject = Util.findChild(base.GameObject, Em9200Control.MotionJackName.BackDoor);
                    if (gameObject != null)
                    {
                        MotionJackFsm motionJackFsm = null;
                        motionJackFsm = gameObject.getComponent<MotionJackFsm>();
                        if (motionJackFsm != null)
                        {
                            // Kept so that closeBackDoor can clear this task later.
                            this.BackDoorMotionManager = motionJackFsm.TargetGameObjectRef.Target.getComponent<MotionManager>();
                            MotionManager.TaskSetting taskSetting = new MotionManager.TaskSetting();
                            taskSetting.Owner = base.GameObject;
                            taskSetting.Delegate = new MotionDelegate();
                            taskSetting.setJackFsm(motionJackFsm, true);
                            MotionManager.TaskSetting taskSetting2 = taskSetting;
                            // Delegate.Combine appends to any TaskStarted handler already on the
                            // setting; when the task starts, the door jack enters BackDoorOpen at
                            // the NPC's layer-0 frame with zero interpolation frames, keeping the
                            // door animation in step with the NPC.
                            taskSetting2.TaskStarted = (Action<MotionManager.TaskChangeArg>)Delegate.Combine(taskSetting2.TaskStarted, new Action<MotionManager.TaskChangeArg>(delegate (MotionManager.TaskChangeArg taskarg)
                            {
                                uint layer = 0U;
                                // The frame is read when the task starts, not when the tag was
                                // entered.
                                float frame = this.Motion.Layer[0].Frame;
                                bool forceInterpolation = false;
                                float interpolationFrame = 0f;
                                taskarg.MotionJackFsm.setCurrentState(Em9200Control.DoorStateName.BackDoorOpen, layer, frame, interpolationFrame, InterpolationMode.SRT, InterpolationCurve.Hermite, forceInterpolation);
                            }));
                            this.BackDoorMotionManager.setExternalTask(taskSetting);
                            this.IsBackDoorOpened = true;
                        }
                    }
                }
                else
                {
                    MotionJackFsm motionJackFsm2 = null;
                    GameObject livingDoorObject = Util.findChild(base.GameObject, Em9200Control.MotionJackName.LivingDoor);
                    if (livingDoorObject != null)
                    {
                        motionJackFsm2 = livingDoorObject.getComponent<MotionJackFsm>();
                        if (motionJackFsm2 != null)
                        {
                            uint layer = 0U;
                            // The NPC's layer-0 frame is the start frame, so the door plays in
                            // step with the NPC's motion.
                            float frame = this.Motion.Layer[0].Frame;
                            bool forceInterpolation = false;
                            float interpolationFrame = 0f;
                            motionJackFsm2.setCurrentState(Em9200Control.DoorStateName.LivingDoorOpen, layer, frame, interpolationFrame, InterpolationMode.SRT, InterpolationCurve.Hermite, forceInterpolation);
                        }
                    }
                }
            };
        }

        private void registerDoorCloseProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em9200Control.MotionTagHash.BackDoorClose);
            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                this.closeBackDoor();
            };
        }

        private void registerSecretSwitchMoveProcess(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em9200Control.MotionTagHash.SecretSwitchMove);
            // Same pattern as the living door: find the switch's jack by child name and set its
            // state at the NPC's current frame, doing nothing if either is missing.
            param.LateEnter = delegate (MotionDelegate.HandlerArg arg)
            {
                MotionJackFsm motionJackFsm = null;
                GameObject gameObject = Util.findChild(base.GameObject, Em9200Control.MotionJackName.SecretSwitch);
                if (gameObject != null)
                {
                    motionJackFsm = gameObject.getComponent<MotionJackFsm>();
                    if (motionJackFsm != null)
                    {
                        uint layer = 0U;
                        float frame = this.Motion.Layer[0].Frame;
                        bool forceInterpolation = false;
                        float interpolationFrame = 0f;
                        motionJackFsm.setCurrentState(Em9200Control.DoorStateName.SecretSwitchMove, layer, frame, interpolationFrame, InterpolationMode.SRT, InterpolationCurve.Hermite, forceInterpolation);
                    }
                }
            };
        }

        private Motion Motion;

        private MotionManager MotionManager;

        /// <summary>
        /// MotionManager of the back door's target object, recorded when BackDoorOpen fires; it is
        /// not cleared on closing.
        /// </summary>
        private MotionManager BackDoorMotionManager;

        /// <summary>
        /// True from a successful BackDoorOpen until closeBackDoor runs.
        /// </summary>
        private bool IsBackDoorOpened;

        private GameEventActionController GameEventActionController;

        private static class MotionJackName
        {
            public static readonly string BackDoor = "BackDoor_MotionJack";

            public static readonly string LivingDoor = "LivingDoor_MotionJack";

            public static readonly string SecretSwitch = "SecretSwitch_MotionJack";
        }

        /// <summary>
        /// Hashes are computed once from the tag names and compared with the hashes of incoming
        /// tags.
        /// </summary>
        private static class MotionTagHash
        {
            public static readonly uint NpcToBackDoor = MotionDelegate.makeHash("NpcToBackDoor");

            public static readonly uint BackDoorOpen = MotionDelegate.makeHash("BackDoorOpen");

            public static readonly uint BackDoorClose = MotionDelegate.makeHash("BackDoorClose");

            public static readonly uint LivingDoorOpen = MotionDelegate.makeHash("LivingDoorOpen");

            public static readonly uint SecretSwitchMove = MotionDelegate.makeHash("SecretSwitchMove");
        }

        /// <summary>
        /// State names passed to setCurrentState; they are spelled the same as the tags but used as
        /// plain strings.
        /// </summary>
        private static class DoorStateName
        {
            public static readonly string BackDoorOpen = "BackDoorOpen";

            public static readonly string LivingDoorOpen = "LivingDoorOpen";

            public static readonly string SecretSwitchMove = "SecretSwitchMove";
        }

        /// <summary>
        /// Names of global FSM bool flags; Npc_WalkCancelable ends the walk event and
        /// Pl_IntoKitchen closes the back door.
        /// </summary>
        public static class FlagName
        {
            public static readonly string Npc_WalkCancelable = "Npc_WalkCancelable";

            public static readonly string Npc_BackDoorArrived = "Npc_BackDoorArrived";

            public static readonly string Pl_IntoKitchen = "Pl_IntoKitchen";
        }
    }
}
