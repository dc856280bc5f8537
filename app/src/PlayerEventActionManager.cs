/*
 * Hooks event-specific player motions to game logic by registering tag handlers with the
 * GameEventActionController found on the same object. doAwake caches sibling components, doStart
 * hands the ten setup methods to addProcess, and doOnDestroy clears the cache, so awake must run
 * before start. Each setup method adds its tag hashes to param.Hashes and assigns
 * Enter/LateEnter/Run/Fadeout/Exit/LateExit delegates. Those delegates share state only through
 * locals captured from that setup call. They turn stick input into motion FSM flags, move or
 * rotate the player, toggle weapon interactions and set global FSM flags that drive the
 * surrounding event.
 */
using System;

using via;
using via.motion;

using app.Command;
using app.Collision;
using app.SequenceTrackObject;

namespace app
{
    [via.attribute.UpdateOrder(-5)]
    public class PlayerEventActionManager : DoomsBehavior
    {
        /// <summary>
        /// These references are cached by gatherComponents in doAwake and nulled in doOnDestroy.
        /// The handler delegates read the fields when they run, not when they are created, so they
        /// see whatever is cached at that moment.
        /// </summary>
        private IPlayerOrder PlayerOrder;
        private MotionManager MotionManager;
        private CommandUpdater CommandUpdater;
        private GameEventActionController GameEventActionController;
        private SequenceController SequenceController;
        private MovementController MovementController;
        private EquipManager EquipManager;

        /// <summary>
        /// Tag hashes come from MotionDelegate.makeHash once per type. Each setup method adds its
        /// own subset to param.Hashes, and its delegates compare arg.TagHash against the same
        /// values to tell the tags apart.
        /// </summary>
        private static class MotionTag
        {
            public static readonly uint LadderStart = MotionDelegate.makeHash("LadderStart");
            public static readonly uint LadderL = MotionDelegate.makeHash("LadderL");
            public static readonly uint LadderR = MotionDelegate.makeHash("LadderR");
            public static readonly uint LadderUpL = MotionDelegate.makeHash("LadderUpL");
            public static readonly uint LadderUpR = MotionDelegate.makeHash("LadderUpR");
            public static readonly uint LadderDownL = MotionDelegate.makeHash("LadderDownL");
            public static readonly uint LadderDownR = MotionDelegate.makeHash("LadderDownR");

            public static readonly uint SidewaysStartF = MotionDelegate.makeHash("SidewaysStartF");
            public static readonly uint SidewaysStartB = MotionDelegate.makeHash("SidewaysStartB");
            public static readonly uint SidewaysIdle = MotionDelegate.makeHash("SidewaysIdle");
            public static readonly uint SidewaysMoveF = MotionDelegate.makeHash("SidewaysMoveF");
            public static readonly uint SidewaysMoveB = MotionDelegate.makeHash("SidewaysMoveB");

            public static readonly uint PushTram = MotionDelegate.makeHash("PushTram");

            public static readonly uint Battle2WallBreak = MotionDelegate.makeHash("Battle2WallBreak");
            public static readonly uint Battle2SupineLoop = MotionDelegate.makeHash("Battle2SupineLoop");
            public static readonly uint Battle2TakeAxe = MotionDelegate.makeHash("Battle2TakeAxe");

            public static readonly uint LastBossAtticFightEnd = MotionDelegate.makeHash("LastBossAtticFightEnd");

            public static readonly uint LastBossFootWorkAiming = MotionDelegate.makeHash("LastBossFootWorkAiming");

            public static readonly uint LastBossGetAlbert = MotionDelegate.makeHash("LastBossGetAlbert");
            public static readonly uint LastBossFinishGetGun = MotionDelegate.makeHash("LastBossFinishGetGun");
            public static readonly uint LastBossPlayerDead = MotionDelegate.makeHash("LastBossPlayerDead");
        }

        /// <summary>
        /// Hashed names of motion FSM variables written through setBool/setFloat calls. Most come
        /// from str.makeHash; the last two come from MotionDelegate.makeHash.
        /// </summary>
        private static class MotionVariable
        {
            public static readonly uint bUp = str.makeHash("bUp");
            public static readonly uint bDown = str.makeHash("bDown");
            public static readonly uint bUpEnd = str.makeHash("bUpEnd");
            public static readonly uint bDownEnd = str.makeHash("bDownEnd");
            public static readonly uint fSpeedRate = str.makeHash("fSpeedRate");
            public static readonly uint bSlanting = str.makeHash("bSlanting");

            public static readonly uint bFront = str.makeHash("bFront");
            public static readonly uint bBack = str.makeHash("bBack");
            public static readonly uint bFrontEnd = str.makeHash("bFrontEnd");
            public static readonly uint bBackEnd = str.makeHash("bBackEnd");
            public static readonly uint bMirror = str.makeHash("bMirror");

            public static readonly uint bCanceled = str.makeHash("bCanceled");
            public static readonly uint bAxeInteract = MotionDelegate.makeHash("bAxeInteract");
            public static readonly uint fSupineLoopTimer = MotionDelegate.makeHash("fSupineLoopTimer");
        }

        /// <summary>
        /// These are passed as plain strings, unhashed, to GameManager.setFsmGlobalBoolValue.
        /// </summary>
        private static class GlobalVariable
        {
            public static readonly string bGunCaseDropStart = "bGunCaseDropStart";
            public static readonly string bGetAlbert = "bGetAlbert";
        }

        protected override void doAwake()
        {
            base.doAwake();

            // This must run before doStart, which reads GameEventActionController to register the
            // handlers.
            gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();

            // Without a GameEventActionController on this object nothing is registered, and none
            // of the event handlers below ever run.
            if (GameEventActionController != null)
            {
                // Each method passed here fills an AddTagHandlerParam. Locals it declares are
                // captured by its delegates and act as state that persists between that
                // registration's callbacks.
                GameEventActionController.addProcess(
                    processLadder,
                    processNarrowArea,
                    processTram,
                    processBattle2WallBreak,
                    processBattle2SuspineLoop,
                    processLastBossAtticFightEnd,
                    processLastBossFootWorkAiming,
                    processLastBossGetAlbert,
                    processLastBossFinishGetGun,
                    processLastBossPlayerDead
                );
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            // After release, handlers that null-check fields such as MotionManager or PlayerOrder
            // skip that work.
            releaseComponents();
        }

        #region Event Process

        /// <summary>
        /// Ladder climbing. LateEnter tracks the player's step index as each climb tag starts and
        /// picks the knock-back return state for the current side. Run turns stick input into
        /// up/down FSM flags. LateExit snaps the player onto the tracked step and detaches the
        /// damage hook.
        /// </summary>
        private void processLadder(MotionDelegate.AddTagHandlerParam param)
        {
            // These locals are shared by onDamage and the three delegates, and they persist across
            // all ladder tags of this registration.
            Ladder ladder = null;
            PlayerDamageController damageController = null;
            uint stepNo = 0u;
            PlayerDefine.ReturnState returnState = PlayerDefine.ReturnState.Unknown;

            // Only scale L or M damage ends the forced active task and gives PlayerOrder a return
            // state. Other scales are ignored. returnState is read when the damage arrives, so it
            // is the value chosen by the most recent LateEnter.
            System.Action<app.Collision.HitController.DamageInfo> onDamage = delegate (HitController.DamageInfo info)
            {
                switch (info.DamageScale)
                {
                    case app.Collision.HitController.DamageInfo.Scale.L:
                    case app.Collision.HitController.DamageInfo.Scale.M:
                        {
                            // The EventActionController is looked up on each qualifying hit rather
                            // than cached. If it is missing, the return state is not set either.
                            EventActionController eventActionController = GameObject.getComponent<EventActionController>();
                            if (eventActionController != null)
                            {
                                eventActionController.endForceActiveTask();

                                if (PlayerOrder != null)
                                {
                                    PlayerOrder.setReturnState(returnState);
                                }
                            }
                        }
                        break;
                }
            };

            // All seven ladder tags share the same delegates; LateEnter branches on arg.TagHash.
            param.Hashes.Add(MotionTag.LadderStart);
            param.Hashes.Add(MotionTag.LadderL);
            param.Hashes.Add(MotionTag.LadderR);
            param.Hashes.Add(MotionTag.LadderUpL);
            param.Hashes.Add(MotionTag.LadderUpR);
            param.Hashes.Add(MotionTag.LadderDownL);
            param.Hashes.Add(MotionTag.LadderDownR);
            
            param.LateEnter = delegate (MotionDelegate.HandlerArg arg)
            {
                // The damage controller is fetched again on every tag entry. LateExit detaches
                // onDamage from whichever controller is current then.
                damageController = GameObject.getComponent<PlayerDamageController>();

                if (arg.TagHash == MotionTag.LadderStart)
                {
                    // The step index is reset and recomputed from the current position only on
                    // LadderStart. Every other tag adjusts it relative to that value.
                    stepNo = 0u;

                    // The Ladder comes from the event owner object and is refreshed only on
                    // LadderStart. Later tags keep using the one found here; if none is found,
                    // ladder stays null and Run does nothing.
                    ladder = GameEventActionController.ownerObj.getComponent<Ladder>();
                    if (ladder != null)
                    {
                        stepNo = ladder.getStepNo(GameObject.Transform.Position);

                        if (MotionManager != null)
                        {
                            // The ladder's speed rate and slant flag are copied into the player's
                            // motion FSM once per climb start.
                            MotionManager.setFloatToMotionFsmVariable(MotionVariable.fSpeedRate, ladder.speedRate);
                            MotionManager.setBoolToMotionFsmVariable(MotionVariable.bSlanting, ladder.isSlanting);
                        }
                    }
                }
                else if (arg.TagHash == MotionTag.LadderUpL || arg.TagHash == MotionTag.LadderUpR)
                {
                    // Each entry into an up tag counts one step. For example, LadderStart at step
                    // 2 followed by LadderUpL and LadderUpR leaves stepNo at 4, which LateExit
                    // uses for the snap.
                    ++stepNo;
                }
                else if (arg.TagHash == MotionTag.LadderDownL || arg.TagHash == MotionTag.LadderDownR)
                {
                    --stepNo;
                }

                // isLeft is true for LadderStart, LadderUpR, LadderL and LadderDownR, and false
                // for LadderR, LadderUpL and LadderDownL. So entering LadderUpL on a straight
                // ladder selects BlowDamage_LadderR.
                bool isLeft = (arg.TagHash == MotionTag.LadderStart ||
                               arg.TagHash == MotionTag.LadderUpR ||
                               arg.TagHash == MotionTag.LadderL ||
                               arg.TagHash == MotionTag.LadderDownR);

                // A slanting ladder gets its own pair of return states. The choice between them
                // still follows isLeft.
                if (ladder != null && ladder.isSlanting)
                {
                    if (isLeft)
                    {
                        returnState = PlayerDefine.ReturnState.BlowDamage_SlantingLadderL;
                    }
                    else
                    {
                        returnState = PlayerDefine.ReturnState.BlowDamage_SlantingLadderR;
                    }
                }
                else
                {
                    if (isLeft)
                    {
                        returnState = PlayerDefine.ReturnState.BlowDamage_LadderL;
                    }
                    else
                    {
                        returnState = PlayerDefine.ReturnState.BlowDamage_LadderR;
                    }
                }

                if (damageController != null)
                {
                    // onDamage is attached here and removed in LateExit, so hits count only
                    // between those two callbacks.
                    damageController.DamageHandler += onDamage;
                }

                if (PlayerOrder != null)
                {
                    // notifyEnterLadder is sent on every tag entry and paired with
                    // notifyExitLadder in LateExit.
                    PlayerOrder.notifyEnterLadder();
                }
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (ladder == null) return;

                // All four flags start false each frame, so a direction takes effect only on
                // frames where it is held.
                bool isUp = false;
                bool isDown = false;
                bool isUpEnd = false;
                bool isDownEnd = false;

                if (MotionManager != null)
                {
                    // Input is read only when the current motion on this layer is looping or has
                    // finished. Mid-step, all four flags are written false, so the FSM cannot
                    // start a new step until the current one completes.
                    if (MotionManager.isLoop(arg.LayerIndex) || MotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        if (CommandUpdater != null && CommandUpdater.isRequested(CommonID.Walk))
                        {
                            // This is the absolute local stick angle. 0–45 counts as up and 135 or
                            // more counts as down. Anything between, such as 90 for a sideways
                            // push, sets no flag; for example, -30 becomes 30 and means up.
                            float dir = math.abs(CommandUpdater.getStickDirectionLocal(CommonID.Walk));
                            if (dir <= 45f)
                            {
                                // On the top step, pushing up becomes the exit-at-top flag. When
                                // isUpEndProhibited is set, no flag is raised and the player stays
                                // on the ladder.
                                if (ladder.isTopStep(stepNo))
                                {
                                    if (!ladder.isUpEndProhibited)
                                    {
                                        isUpEnd = true;
                                    }
                                }
                                else
                                {
                                    isUp = true;
                                }
                            }
                            else if (135f <= dir)
                            {
                                // On the bottom step, pushing down becomes the exit-at-bottom flag
                                // instead of another step down.
                                if (ladder.isBottomStep(stepNo))
                                {
                                    isDownEnd = true;
                                }
                                else
                                {
                                    isDown = true;
                                }
                            }
                        }
                    }

                    // The player's FSM gets the four flags each Run.
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bUp, isUp);
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bDown, isDown);
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bUpEnd, isUpEnd);
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bDownEnd, isDownEnd);
                }

                // The Ladder receives the same four flags so its own FSM follows the same
                // decision. This happens even when MotionManager is null, in which case all four
                // are false.
                ladder.setBoolToMotionFsmVariable(MotionVariable.bUp, isUp);
                ladder.setBoolToMotionFsmVariable(MotionVariable.bDown, isDown);
                ladder.setBoolToMotionFsmVariable(MotionVariable.bUpEnd, isUpEnd);
                ladder.setBoolToMotionFsmVariable(MotionVariable.bDownEnd, isDownEnd);
            };

            param.LateExit = delegate (MotionDelegate.HandlerArg arg)
            {
                if (ladder != null)
                {
                    // The player is placed exactly at the position of the step that stepNo counts.
                    GameObject.Transform.Position = ladder.getStepPosition(stepNo);
                }

                if (damageController != null)
                {
                    damageController.DamageHandler -= onDamage;
                }

                if (PlayerOrder != null)
                {
                    PlayerOrder.notifyExitLadder();
                }
            };
        }

        /// <summary>
        /// Sideways movement through a narrow area. The starting tag picks the mirrored animation
        /// and the entry side. Run then sets front/back move or end flags from the stick, or only
        /// checks for the end while a move animation is playing.
        /// </summary>
        private void processNarrowArea(MotionDelegate.AddTagHandlerParam param)
        {
            // These locals are shared by the three delegates and persist across the sideways tags.
            NarrowArea narrowArea = null;
            bool isBackEnter = false;
            bool isMoveF = false;
            bool isMoveB = false;

            param.Hashes.Add(MotionTag.SidewaysStartF);
            param.Hashes.Add(MotionTag.SidewaysStartB);
            param.Hashes.Add(MotionTag.SidewaysIdle);
            param.Hashes.Add(MotionTag.SidewaysMoveF);
            param.Hashes.Add(MotionTag.SidewaysMoveB);

            param.LateEnter = delegate (MotionDelegate.HandlerArg arg)
            {
                // The NarrowArea is refreshed from the event owner on every tag entry. It may be
                // null, in which case the end checks below never fire.
                narrowArea = GameEventActionController.ownerObj.getComponent<NarrowArea>();

                if (arg.TagHash == MotionTag.SidewaysStartF || arg.TagHash == MotionTag.SidewaysStartB)
                {
                    // isBackEnter changes only on a start tag and is kept through the later idle
                    // and move tags. It is passed to both end checks.
                    isBackEnter = (arg.TagHash == MotionTag.SidewaysStartB);

                    if (MotionManager != null)
                    {
                        MotionManager.setBoolToMotionFsmVariable(MotionVariable.bMirror, isBackEnter, 0u, true);
                    }
                }

                // These remember whether the tag just entered is a move tag. Run uses them while
                // the motion is still playing.
                isMoveF = (arg.TagHash == MotionTag.SidewaysMoveF);
                isMoveB = (arg.TagHash == MotionTag.SidewaysMoveB);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                bool isFront = false;
                bool isBack = false;
                bool isFrontEnd = false;
                bool isBackEnd = false;

                if (MotionManager != null)
                {
                    // While looping or finished, the stick decides, using the same 45/135 degree
                    // split as the ladder. Forward at the front end becomes FrontEnd instead of
                    // Front.
                    if (MotionManager.isLoop(arg.LayerIndex) || MotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        if (CommandUpdater != null && CommandUpdater.isRequested(CommonID.Walk))
                        {
                            float dir = math.abs(CommandUpdater.getStickDirectionLocal(CommonID.Walk));
                            if (dir <= 45f)
                            {
                                // With no NarrowArea, pushing forward always yields Front and
                                // pushing back yields Back.
                                if (narrowArea != null && narrowArea.isFrontEnd(GameObject.Transform.Position, isBackEnter))
                                {
                                    isFrontEnd = true;
                                }
                                else
                                {
                                    isFront = true;
                                }
                            }
                            else if (135f <= dir)
                            {
                                if (narrowArea != null && narrowArea.isBackEnd(GameObject.Transform.Position, isBackEnter))
                                {
                                    isBackEnd = true;
                                }
                                else
                                {
                                    isBack = true;
                                }
                            }
                        }
                    }
                    else if (isMoveF)
                    {
                        if (narrowArea != null && narrowArea.isFrontEnd(GameObject.Transform.Position, isBackEnter))
                        {
                            isFrontEnd = true;
                        }
                    }
                    else if (isMoveB)
                    {
                        if (narrowArea != null && narrowArea.isBackEnd(GameObject.Transform.Position, isBackEnter))
                        {
                            isBackEnd = true;
                        }
                    }

                    // All four flags are rewritten every frame, so any that was not chosen this
                    // frame reads false.
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bFront, isFront, 0u, true);
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bBack, isBack, 0u, true);
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bFrontEnd, isFrontEnd, 0u, true);
                    MotionManager.setBoolToMotionFsmVariable(MotionVariable.bBackEnd, isBackEnd, 0u, true);
                }
            };

            param.LateExit = delegate (MotionDelegate.HandlerArg arg)
            {
                // Both move markers are cleared on exit so they do not linger after the tag ends.
                isMoveF = false;
                isMoveB = false;
            };
        }

        /// <summary>
        /// Tram pushing. While the PushTram tag runs, the Cancel command is mirrored into bCanceled
        /// on both the player FSM and the tram, but only when the tram accepts cancelling.
        /// </summary>
        private void processTram(MotionDelegate.AddTagHandlerParam param)
        {
            Tram tram = null;

            param.Hashes.Add(MotionTag.PushTram);

            param.LateEnter = delegate (MotionDelegate.HandlerArg arg)
            {
                // A missing event owner or a missing Tram leaves tram null, which makes Run return
                // immediately.
                tram = GameEventActionController.ownerObj != null ? GameEventActionController.ownerObj.getComponent<Tram>() : null;
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (tram == null || CommandUpdater == null || MotionManager == null) return;

                bool isCanceled = false;
                // When the tram does not accept cancelling, bCanceled is written false every frame
                // regardless of input.
                if (tram.isCancelAccepted)
                {
                    isCanceled = CommandUpdater.isRequested(app.Command.PlayerCommandID.Cancel);
                }

                MotionManager.setBoolToMotionFsmVariable(MotionVariable.bCanceled, isCanceled, 0u, true);
                tram.setBoolToMotionFsmVariable(MotionVariable.bCanceled, isCanceled);
            };

            // No cleanup is done on exit; tram is replaced on the next LateEnter.
            param.LateExit = delegate (MotionDelegate.HandlerArg arg)
            {
            };
        }

        /// <summary>
        /// When the Battle2WallBreak tag starts, the player's current layer-0 frame is passed to
        /// the MotionDestruct of a prop found by name. This lets the breaking start from that
        /// frame. Nothing happens if the Motion, the prop or its MotionDestruct is missing.
        /// </summary>
        private void processBattle2WallBreak(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.Battle2WallBreak);

            // This is captured by the registration but only read inside Enter.
            via.motion.Motion MyMotion = null;

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                if (arg.TagHash == MotionTag.Battle2WallBreak)
                {
                    MyMotion = GameObject.getComponent<via.motion.Motion>();
                    if (MyMotion != null)
                    {
                        float nFrame = MyMotion.Layer[0].Frame;

                        // The prop is looked up by group and name on each entry rather than
                        // cached.
                        GameObject gameObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm0337_Chapter1Battle2"));
                        if (gameObj != null)
                        {
                            MotionDestruct motionDestruct = gameObj.getComponent<MotionDestruct>();
                            if (motionDestruct != null)
                            {
                                motionDestruct.setBreak(GameObject, 0u, nFrame);
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Two-stage event. During Battle2SupineLoop, the hand axe's interaction is enabled and the
        /// loop time is fed to fSupineLoopTimer; an interaction sets bAxeInteract. During
        /// Battle2TakeAxe, sequence tracks are polled until one flags the pickup. The axe is then
        /// taken once and attached to the R_Wep joint.
        /// </summary>
        private void processBattle2SuspineLoop(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.Battle2SupineLoop);
            param.Hashes.Add(MotionTag.Battle2TakeAxe);

            InteractWeapon HandAxeInteract = null;
            PlayerMovement PlayerMovement = null;
            float supineLoopTimer = 0f;
            // One track instance is created per registration and reused as the argument to
            // foreachTrackObj.
            PlayerGrappleEm2000Track PlayerGrappleEm2000Track = new PlayerGrappleEm2000Track();
            bool gotHandAxe = false;

            // Attached to the axe's SetInteractHandler during the supine loop. It only ever writes
            // true; nothing in this handler resets bAxeInteract.
            System.Action onSetInteract = delegate ()
            {
                MotionManager.setBoolToMotionFsmVariable(MotionVariable.bAxeInteract, true, 0u, true);
            };

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                if (arg.TagHash == MotionTag.Battle2SupineLoop)
                {
                    // The timer restarts from zero each time the supine loop is entered.
                    supineLoopTimer = 0f;
                    GameObject HandAxeGet = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(WeaponID.HandAxe));
                    if (HandAxeGet != null)
                    {
                        // Only the first InteractWeapon among the hand axe object's children is
                        // used.
                        InteractWeapon[] interacts = Util.getComponentsInChildren<InteractWeapon>(HandAxeGet);
                        if (interacts != null)
                        {
                            HandAxeInteract = interacts[0];
                            if (HandAxeInteract != null)
                            {
                                HandAxeInteract.Enabled = true;
                                HandAxeInteract.IsEventMode = true;
                                HandAxeInteract.setInteract(GameObject);
                                HandAxeInteract.SetInteractHandler += onSetInteract;
                                // isForceInteractMove is static on InteractManager. It is set true
                                // here and back to false when the supine loop exits.
                                InteractManager.isForceInteractMove = true;
                            }
                        }
                    }
                }
                else if (arg.TagHash == MotionTag.Battle2TakeAxe)
                {
                    // Resetting the flag lets the pickup happen once per TakeAxe entry.
                    gotHandAxe = false;
                    PlayerMovement = GameObject.getComponent<PlayerMovement>();
                }
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (arg.TagHash == MotionTag.Battle2SupineLoop)
                {
                    // Elapsed seconds accumulate each Run. For example, 60 frames of 1/60 s give
                    // 1.0, which is written to fSupineLoopTimer.
                    supineLoopTimer += Application.ElapsedSecond;
                    MotionManager.setFloatToMotionFsmVariable(MotionVariable.fSupineLoopTimer, supineLoopTimer, 0u, true);
                }
                else if (arg.TagHash == MotionTag.Battle2TakeAxe && !gotHandAxe)
                {
                    bool pickHandAxe = false;

                    // The pickup flags of every set track on this layer are ORed together, so any
                    // single track with Battle2PickupAxe triggers the pickup.
                    SequenceController.foreachTrackObj(
                        arg.LayerIndex,
                        PlayerGrappleEm2000Track,
                        delegate (PlayerGrappleEm2000Track track)
                        {
                            if (track.IsSet)
                            {
                                pickHandAxe |= track.Battle2PickupAxe;
                            }
                        });

                    if (pickHandAxe)
                    {
                        if (HandAxeInteract != null)
                        {
                            HandAxeInteract.getWeapon(true);
                        }

                        // The first Weapon under the player is shown and placed by its equip
                        // parameters for this player. The angle goes through deg2rad, and the
                        // weapon is parented to the R_Wep joint.
                        Weapon weapon = Util.getComponentInChildren<Weapon>(GameObject);
                        if (weapon != null)
                        {
                            weapon.GameObject.DrawSelf = true;
                            Weapon.AttachParam attachParam = weapon.findEquipParam(GameObject);
                            weapon.GameObject.Transform.LocalPosition = attachParam.Position;
                            weapon.GameObject.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(attachParam.Angle));
                            weapon.GameObject.Transform.ParentJoint = "R_Wep";
                        }

                        // This stops the track polling and the re-attachment on later frames of
                        // the same tag.
                        gotHandAxe = true;
                    }
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                if (arg.TagHash == MotionTag.Battle2SupineLoop)
                {
                    if (HandAxeInteract != null)
                    {
                        // The interaction is disabled and unhooked when the loop ends. IsEventMode
                        // stays true until TakeAxe exits.
                        HandAxeInteract.Enabled = false;
                        HandAxeInteract.SetInteractHandler -= onSetInteract;
                        InteractManager.isForceInteractMove = false;
                    }
                }
                else if (arg.TagHash == MotionTag.Battle2TakeAxe)
                {
                    if (HandAxeInteract != null)
                    {
                        HandAxeInteract.IsEventMode = false;
                    }
                    // This uses the PlayerMovement fetched at TakeAxe entry.
                    PlayerMovement.setReserveStand();
                }
            };
        }

        /// <summary>
        /// When the tag starts, a prop found by name begins breaking at the player's current
        /// layer-0 frame. Movement sub-adjust is switched on with a fixed offset and keep-direction
        /// forced on. Exit switches sub-adjust off and restores keep-direction.
        /// </summary>
        private void processLastBossAtticFightEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.LastBossAtticFightEnd);
            bool IsSubAdjustKeepDirection = false;

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                via.motion.Motion MyMotion = GameObject.getComponent<via.motion.Motion>();
                if (MyMotion != null)
                {
                    float nFrame = MyMotion.Layer[0].Frame;
                    GameObject gameObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9346_FracturesThirdFloor"));
                    if (gameObj != null)
                    {
                        MotionDestruct motionDestruct = gameObj.getComponent<MotionDestruct>();
                        if (motionDestruct != null)
                        {
                            motionDestruct.setBreak(GameObject, 0u, nFrame);
                        }
                    }
                }
                // The offset is (0, 0, -0.5), set on each entry.
                MovementController.IsSubAdjust = true;
                MovementController.SubAdjustOffset = new vec3(0.0f, 0.0f, -0.5f);
                // The previous keep-direction value is saved so Exit can restore it. IsSubAdjust
                // is not saved; Exit sets it false.
                IsSubAdjustKeepDirection = MovementController.IsSubAdjustKeepDirection;
                MovementController.IsSubAdjustKeepDirection = true;
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                MovementController.IsSubAdjust = false;
                MovementController.IsSubAdjustKeepDirection = IsSubAdjustKeepDirection;
            };
        }

        /// <summary>
        /// Aiming sequence. Enter shows both equipped weapons, saves the rotation, finds the target
        /// object, starts counter-on-grapple and starts a 19 timer. Run turns the player toward a
        /// joint on the target each frame and raises bGunCaseDropStart when the timer fires.
        /// Fadeout blends back to the saved rotation, and Exit finishes the counter.
        /// </summary>
        private void processLastBossFootWorkAiming(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.LastBossFootWorkAiming);

            GameObject lastBossFace = null;
            Quaternion startRot = Quaternion.Identity;
            Quaternion endRot = Quaternion.Identity;

            TinyTimer AimingTimer = new TinyTimer();

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                if (EquipManager.equipWeaponLeft != null)
                {
                    EquipManager.equipWeaponLeft.disp(true);
                }
                if (EquipManager.equipWeaponRight != null)
                {
                    EquipManager.equipWeaponRight.disp(true);
                }

                // startRot is the rotation Fadeout returns to.
                startRot = GameObject.Transform.Rotation;
                lastBossFace = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Enemy, "Em8950_LastEvent"));

                PlayerOrder.requestStartCounterOnGrapple();

                // The timer counts up to 19. bGunCaseDropStart is cleared first so the flag only
                // becomes true through this timer.
                AimingTimer.set(19f, false, TinyTimer.Mode.Up);
                GameManager.setFsmGlobalBoolValue(GlobalVariable.bGunCaseDropStart, false);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (lastBossFace != null)
                {
                    Joint joint = GameObject.Transform.getJointByHash(PlayerJoint.Hash.Cam);
                    // The aim point is a named joint on the target object.
                    vec3 targetPos = lastBossFace.Transform.getJointByName("_17_Nose_Up")
                                                          .Position;
                    // The arc rotation takes the camera joint's forward axis onto the direction
                    // toward the aim point. Multiplying it onto the current rotation gives endRot,
                    // the rotation that would face the target.
                    Quaternion deltaRot = quaternion.makeRotationArc(joint.AxisZ,
                                                                    MathEx.normalize(targetPos - joint.Position));
                    endRot = GameObject.Transform.Rotation * deltaRot;
                    // The slerp factor is 3 × frame time. At 1/60 s that is 0.05, so each frame
                    // closes 5% of the remaining angle, and endRot is recomputed every frame as
                    // the target moves.
                    GameObject.Transform.Rotation = quaternion.slerp(GameObject.Transform.Rotation, endRot, 3.0f * Application.ElapsedSecond);
                }

                // The global flag is set true on frames where checkUpdate reports. It is only
                // checked while the timer is set.
                if (AimingTimer.isSet && AimingTimer.checkUpdate())
                {
                    GameManager.setFsmGlobalBoolValue(GlobalVariable.bGunCaseDropStart, true);
                }
            };

            param.Fadeout = delegate (MotionDelegate.HandlerArg arg)
            {

                // The blend runs by the layer's interpolation time. At 0 it gives the last endRot
                // from Run, and at 1 it gives the rotation saved at Enter.
                GameObject.Transform.Rotation = quaternion.slerp(endRot, startRot, MotionManager.getInterpolatingNormalizedTime(arg.LayerIndex));
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                PlayerOrder.requestFinishCounterOnGrapple();
            };
        }
        /// <summary>
        /// On entering the tag, interaction is enabled on the Handgun_Albert object, the right hand
        /// is set to WeaponID.Hand, the inventory is cleared, weapons are hidden, two global flags
        /// are reset and a 5 timer starts. Run then raises bGetAlbert once the player has
        /// interacted. If the timer fires before that, it raises bLastBossPlayerDead instead.
        /// </summary>
        private void processLastBossGetAlbert(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.LastBossGetAlbert);

            InteractWeapon AlbertInteract = null;
            bool didInteract = false;
            TinyTimer playerDeadTimer = new TinyTimer();

            // Attached to the interaction during this tag; it just records that the interaction
            // happened.
            System.Action onSetInteract = delegate ()
            {
                didInteract = true;
            };

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                GameObject AlbertGet = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(WeaponID.Handgun_Albert));
                if (AlbertGet != null)
                {
                    InteractWeapon[] interacts = Util.getComponentsInChildren<InteractWeapon>(AlbertGet);
                    if (interacts != null)
                    {
                        // Only the first InteractWeapon among the Handgun_Albert object's children
                        // is used.
                        AlbertInteract = interacts[0];
                        if (AlbertInteract != null)
                        {
                            AlbertInteract.Enabled = true;
                            AlbertInteract.IsEventMode = true;
                            AlbertInteract.setInteract(GameObject);
                            AlbertInteract.SetInteractHandler += onSetInteract;
                            InteractManager.isForceInteractMove = true;
                        }
                    }
                }

                // The right hand is set to the bare-hand weapon before the inventory is emptied.
                EquipManager.equipWeapon(WeaponID.Hand, CharacterDefine.Hand.Right);

                Inventory inventory = GameObject.getComponent<Inventory>();
                if (inventory != null)
                {
                    inventory.RemoveListAll();
                }

                // Both equipped weapons are hidden, reversing the disp(true) done by the aiming
                // tag.
                if (EquipManager.equipWeaponLeft != null)
                {
                    EquipManager.equipWeaponLeft.disp(false);
                }
                if (EquipManager.equipWeaponRight != null)
                {
                    EquipManager.equipWeaponRight.disp(false);
                }

                // The interaction marker is reset so an earlier entry does not count.
                didInteract = false;
                GameManager.setFsmGlobalBoolValue(GlobalVariable.bGetAlbert, false);
                GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bLastBossPlayerDead, false);

                playerDeadTimer.set(5f, false, TinyTimer.Mode.Up);
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Once didInteract is true the timer is no longer checked, so bLastBossPlayerDead
                // cannot be raised after the interaction.
                if (didInteract)
                {
                    GameManager.setFsmGlobalBoolValue(GlobalVariable.bGetAlbert, true);
                }
                else
                {
                    if (playerDeadTimer.isSet && playerDeadTimer.checkUpdate())
                    {
                        GameManager.setFsmGlobalBoolValue(Em8940Hash.GlobalVar.bLastBossPlayerDead, true);
                    }
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                // Forcing is ended and the handler unhooked. Enabled and IsEventMode are left as
                // Enter set them.
                InteractManager.isForceInteractMove = false;
                AlbertInteract.SetInteractHandler -= onSetInteract;
            };
        }
        /// <summary>
        /// Three-phase finish run from Run. First, wait for this layer's motion to end, then take
        /// the gun, start counter-on-grapple and save the rotation. Next, wait for the boss's
        /// IsDead, then finish the counter, restore the rotation and hide the right weapon. Last,
        /// keep turning toward the target until isFinishedDead marks the event ended. Exit undoes
        /// the counter if the last phase was never reached.
        /// </summary>
        private void processLastBossFinishGetGun(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.LastBossFinishGetGun);

            GameObject lastBossFace = null;
            GameObject AlbertGet = null;
            InteractWeapon AlbertInteract = null;
            WeaponGun AlbertWeapon = null;

            bool IsStartCounterOnGrapple = false;
            bool IsWaitEventEnd = false;

            Quaternion startRot = Quaternion.Identity;
            Quaternion endRot = Quaternion.Identity;

            IEnemyStatus LastBossStatus = null;

            // The gun is taken through its interaction and the first Handgun_Albert WeaponGun
            // under the player is found. That gun is shown and attached to R_Wep like the axe; if
            // none matches, AlbertWeapon keeps its earlier value.
            System.Action getAlbert = delegate()
            {
                if (AlbertInteract != null)
                {
                    AlbertInteract.getWeapon(true);
                    AlbertGet.UpdateSelf = true;
                    WeaponGun[] guns = Util.getComponentsInChildren<WeaponGun>(GameObject);
                    foreach(WeaponGun gun in guns)
                    {
                        if (gun.weaponID == WeaponID.Handgun_Albert)
                        {
                            AlbertWeapon = gun;
                            break;
                        }
                    }

                    if (AlbertWeapon != null)
                    {
                        AlbertWeapon.GameObject.DrawSelf = true;
                        Weapon.AttachParam attachParam = AlbertWeapon.findEquipParam(GameObject);
                        AlbertWeapon.GameObject.Transform.LocalPosition = attachParam.Position;
                        AlbertWeapon.GameObject.Transform.LocalRotation = quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(attachParam.Angle));
                        AlbertWeapon.GameObject.Transform.ParentJoint = "R_Wep";

                    }
                }

            };

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                AlbertGet = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(WeaponID.Handgun_Albert));
                if (AlbertGet != null)
                {
                    InteractWeapon[] interacts = Util.getComponentsInChildren<InteractWeapon>(AlbertGet);
                    if (interacts != null)
                    {
                        AlbertInteract = interacts[0];
                    }
                }

                // Both phase flags are reset on every entry, so each entry starts at the first
                // phase.
                IsStartCounterOnGrapple = false;
                IsWaitEventEnd = false;

                GameObject LastBossObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID.Em8940));
                // The boss status is read from the Em8940 object each entry; Run reads it every
                // frame.
                LastBossStatus = Util.getCharacterStatus<IEnemyStatus>(LastBossObj);

                if (EquipManager.equipWeaponLeft != null)
                {
                    EquipManager.equipWeaponLeft.disp(true);
                }
                if (EquipManager.equipWeaponRight != null)
                {
                    EquipManager.equipWeaponRight.disp(true);
                }

                lastBossFace = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Enemy, "Em8950_LastEvent"));
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                // Last phase: the target is tracked with the same 3 × frame-time slerp as the
                // aiming tag.
                if (IsWaitEventEnd)
                {
                    if (lastBossFace != null)
                    {
                        Joint joint = GameObject.Transform.getJointByHash(PlayerJoint.Hash.Cam);
                        vec3 targetPos = lastBossFace.Transform.getJointByName("_17_Nose_Up").Position;
                        Quaternion deltaRot = quaternion.makeRotationArc(joint.AxisZ,
                                                                         MathEx.normalize(targetPos - joint.Position));
                        endRot = GameObject.Transform.Rotation * deltaRot;
                        GameObject.Transform.Rotation = quaternion.slerp(GameObject.Transform.Rotation, endRot, 3.0f * Application.ElapsedSecond);
                    }
                    
                    // When the boss reports isFinishedDead, the event controller is told the event
                    // has ended.
                    if (LastBossStatus.isFinishedDead)
                    {
                        GameEventActionController.isEventEnd = true;
                    }
                }

                if (IsStartCounterOnGrapple)
                {
                    // The IsWaitEventEnd guard makes this transition run once.
                    if (!IsWaitEventEnd && LastBossStatus.IsDead)
                    {
                        IsWaitEventEnd = true;
                        PlayerOrder.requestFinishCounterOnGrapple();
                        GameObject.Transform.Rotation = startRot;
                        if (EquipManager.equipWeaponRight != null)
                        {
                            EquipManager.equipWeaponRight.disp(false);
                        }
                    }
                }
                else
                {
                    // The gun is taken only after the tag's motion on this layer has ended.
                    if (!IsStartCounterOnGrapple && MotionManager.isMotionEnd(arg.LayerIndex))
                    {
                        getAlbert();
                        PlayerOrder.requestStartCounterOnGrapple();
                        // The rotation is saved after getAlbert and the counter request. Both the
                        // boss-death transition and Exit restore it.
                        startRot = GameObject.Transform.Rotation;
                        IsStartCounterOnGrapple = true;
                    }
                }
            };

            param.Exit = delegate (MotionDelegate.HandlerArg arg)
            {
                // If the boss-death transition already ran it did this cleanup, so it is only
                // repeated here when Exit comes first. Here the right weapon is hidden through
                // DrawSelf rather than disp.
                if (!IsWaitEventEnd)
                {
                    PlayerOrder.requestFinishCounterOnGrapple();
                    GameObject.Transform.Rotation = startRot;
                    if (EquipManager.equipWeaponRight != null)
                    {
                        EquipManager.equipWeaponRight.GameObject.DrawSelf = false;
                    }
                }
            };
        }
        /// <summary>
        /// While the tag runs, the first frame on which GameManager reports game over requests a
        /// one-second black-out fade, once per tag entry.
        /// </summary>
        private void processLastBossPlayerDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionTag.LastBossPlayerDead);

            bool isRequestedFadeOut = false;

            param.Enter = delegate (MotionDelegate.HandlerArg arg)
            {
                // Clearing on entry lets each new entry request its own fade.
                isRequestedFadeOut = false;
            };

            param.Run = delegate (MotionDelegate.HandlerArg arg)
            {
                if (!isRequestedFadeOut && SingletonBehavior<GameManager>.Instance.isGameOver())
                {
                    isRequestedFadeOut = true;

                    // The fade time is set before the request.
                    SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(1f);
                    SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(this, true);
                }
            };
        }
        #endregion

        /// <summary>
        /// Any component missing from the object leaves its field null; the handlers check some of
        /// these fields before use.
        /// </summary>
        private void gatherComponents()
        {
            PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(GameObject);
            MotionManager = GameObject.getComponent<MotionManager>();
            CommandUpdater = GameObject.getComponent<CommandUpdater>();
            GameEventActionController = GameObject.getComponent<GameEventActionController>();
            SequenceController = GameObject.getComponent<SequenceController>();
            MovementController = GameObject.getComponent<MovementController>();
            EquipManager = GameObject.getComponent<EquipManager>();
        }

        /// <summary>
        /// These are nulled on destroy; see doOnDestroy.
        /// </summary>
        private void releaseComponents()
        {
            PlayerOrder = null;
            MotionManager = null;
            CommandUpdater = null;
            GameEventActionController = null;
            SequenceController = null;
            MovementController = null;
            EquipManager = null;
        }
    }
}
