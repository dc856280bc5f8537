/*
 * Drives the player's upper-body hands layer as a set of motion-tag states. doStart registers 36
 * handler methods; each fills a MotionDelegate.AddTagHandlerParam with the tag hashes it answers
 * to and LateEnter, Run and LateExit callbacks. LateEnter records the state in actionID, which the
 * is… properties read, and every LateExit resets actionID to Unknown. Run checks player status,
 * commands, menus and the shared request flags and calls requestMotion to move to the next state;
 * a check returning true ends that Run, so the order of checks sets their priority. Component
 * references are gathered in doAwake, used by the callbacks and nulled in doOnDestroy.
 */
using via;
using via.attribute;
using via.motion;


namespace app
{
    [UpdateOrder(20)]
    [MenuCategory("Behavior/Player/")]
    public class PlayerHands : PlayerBase
    {
        /// <summary>
        /// Upper-body state currently entered on this layer. Each handler's LateEnter writes its
        /// own UpperActionID here and its LateExit writes Unknown, so the read-only properties
        /// below follow those writes.
        /// </summary>
        public PlayerDefine.UpperActionID actionID
        {
            get;
            private set;
        }

        /// <summary>
        /// Each of these flags is true only while actionID equals the one UpperActionID it names,
        /// so it follows the LateEnter and LateExit writes of the matching handler.
        /// </summary>
        public bool isReadyStart
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsReadyStart;
            }
        }

        public bool isGuardStart
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsGuardStart;
            }
        }

        public bool isGuard
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsGuard;
            }
        }

        public bool isGuardEnd
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsGuardEnd;
            }
        }

        public bool isGuardDamage
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsGuardDamage;
            }
        }

        /// <summary>
        /// Set by processDamage, which answers to the four directional HandsDamage tags (F, L, R
        /// and B), so this is true for any of the four.
        /// </summary>
        public bool isDamage
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsDamage;
            }
        }

        /// <summary>
        /// The three HandsDamageSpEm5540 flags follow the start, loop and end handlers in turn; the
        /// start handler sets isEm5550ArmSetActive on the damage controller and the end handler
        /// clears it.
        /// </summary>
        public bool isDamageSpEm5540Start
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsDamageSpEm5540Start;
            }
        }

        public bool isDamageSpEm5540
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsDamageSpEm5540;
            }
        }

        public bool isDamageSpEm5540End
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.HandsDamageSpEm5540End;
            }
        }

        /// <summary>
        /// True while actionID is CommonDownWeaponStart, which processDownWeaponStart sets for both
        /// the DownWeaponStart and DownCodexStart tags; the later DownWeapon loop sets a different
        /// ID, so this reads false there.
        /// </summary>
        public bool isInteract
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.CommonDownWeaponStart;
            }
        }

        /// <summary>
        /// These report only the InventoryCodexStart and InventoryCodex states; the plain Inventory
        /// and InventoryDetailSearch states set other IDs, so both flags read false in them.
        /// </summary>
        public bool isInventoryStart
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.CommonInventoryCodexStart;
            }
        }

        public bool isInventory
        {
            get
            {
                return actionID == PlayerDefine.UpperActionID.CommonInventoryCodex;
            }
        }

        /// <summary>
        /// Reports this component's own start request, which stays true from
        /// requestStartCodexAction until requestFinishCodexAction; no motion handler clears it.
        /// </summary>
        public bool isCodexActionRequested
        {
            get
            {
                return IsCodexActionRequested;
            }
        }

        /// <summary>
        /// True from requestCodexInstallAction until the ForceCodexInstall handler's LateExit
        /// clears the flag.
        /// </summary>
        public bool isCodexInstallActionRequested
        {
            get
            {
                return IsCodexInstallActionRequested;
            }
        }

        /// <summary>
        /// Operation and reset requests are reported together; the ForceCodexOperation handler
        /// tells them apart at its trigger frame and clears both on exit.
        /// </summary>
        public bool isCodexOperationActionRequested
        {
            get
            {
                return IsCodexOperationActionRequested || IsCodexResetActionRequested;
            }
        }

        /// <summary>
        /// Set true on entering ReadyStart, CodexIdle and CodexMove. In the guard-end, damage and
        /// codex start and end states, Run overwrites it on each call with isGuardAcceptedSequence,
        /// and the exits of those states set it false. GuardStart and Guard do not write it.
        /// </summary>
        public bool hasTransitionToGuard
        {
            get;
            private set;
        }

        /// <summary>
        /// Filled by gatherComponents and set back to null by releaseComponents.
        /// PlayerDamageController and PlayerGenomeCodexController are null-checked at each use, so
        /// either may be absent from the GameObject.
        /// </summary>
        private IPlayerStatus PlayerStatus;

        private PlayerDamageController PlayerDamageController;

        private PlayerGenomeCodexController PlayerGenomeCodexController;

        private MotionManager MotionManager;

        private IPlayerOrder PlayerOrder;

        private EquipManager EquipManager;

        private Motion Motion;

        /// <summary>
        /// Written by the public request methods. Only the install, operation and reset flags are
        /// cleared by handlers, in the ForceCodexInstall and ForceCodexOperation exits; the start
        /// flag changes only through requestStartCodexAction and requestFinishCodexAction.
        /// </summary>
        private bool IsCodexActionRequested;

        private bool IsCodexInstallActionRequested;

        private bool IsCodexOperationActionRequested;

        private bool IsCodexResetActionRequested;

        /// <summary>
        /// Base setup runs first, then the references that the motion callbacks read are gathered.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();

            // Each entry is one of this class's handler methods, which fills the
            // AddTagHandlerParam it receives with tag hashes and LateEnter, Run and LateExit
            // callbacks. The handlers are private and referenced only here, so a new state handler
            // has no effect until it is added to this array.
            registerMotionDelegates(new System.Action<MotionDelegate.AddTagHandlerParam>[] {
                processReadyStart,
                processGuardStart,
                processGuard,
                processGuardEnd,
                processGuardDamage,
                processDamage,
                processDamageSpEm5540Start,
                processDamageSpEm5540,
                processDamageSpEm5540End,
                processCodexStart,
                processCodexIdle,
                processCodexMove,
                processCodexEnd,
                processLArmDamageToHands,
                processUseBaseLayer,
                processProne,
                processDownWeaponStart,
                processDownWeapon,
                processInventory,
                processInventoryCodexStart,
                processInventoryCodex,
                processInventoryDetailSearch,
                processForceCodexStart,
                processForceCodexIdle,
                processForceCodexMove,
                processForceCodexEnd,
                processForceCodexInstallStart,
                processForceCodexInstall,
                processForceCodexOperation,
                processLookAtTattooStart,
                processLookAtTattoo,
                processLookAtTattooEnd,
                processCoughStart,
                processCough,
                processCoughEnd,
                processPutWeaponAway
            });
        }

        protected override void doOnDestroy()
        {
            // The base teardown runs before the references are cleared.
            base.doOnDestroy();

            releaseComponents();
        }

        /// <summary>
        /// Sets the start request read by isCodexActionRequested; it stays set until
        /// requestFinishCodexAction is called.
        /// </summary>
        public void requestStartCodexAction()
        {
            IsCodexActionRequested = true;
        }

        public void requestFinishCodexAction()
        {
            IsCodexActionRequested = false;
        }

        /// <summary>
        /// Cleared again by the ForceCodexInstall handler's LateExit, so each install needs a fresh
        /// request.
        /// </summary>
        public void requestCodexInstallAction()
        {
            IsCodexInstallActionRequested = true;
        }

        /// <summary>
        /// Cleared, together with the reset flag, when the ForceCodexOperation state exits.
        /// </summary>
        public void requestCodexOperationAction()
        {
            IsCodexOperationActionRequested = true;
        }

        /// <summary>
        /// At ForceCodexOperation's trigger frame a set reset flag takes precedence over the
        /// operation flag: MenuManager.Instance.GenomeCodexRaderTarget is set to null instead of
        /// notifying the codex controller.
        /// </summary>
        public void requestCodexResetAction()
        {
            IsCodexResetActionRequested = true;
        }

        /// <summary>
        /// Resting state of the hands layer. Run tries the ways out in a fixed priority: put weapon
        /// away, cough, forced codex install, forced codex, the left-arm hemostasis hold, item use,
        /// inventory, guard, Em5540 damage, and finally codex start when not running.
        /// </summary>
        private void processReadyStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsReadyStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsReadyStart;
                // Entering the resting state marks a guard transition as allowed; LateExit clears
                // it again.
                hasTransitionToGuard = true;
            };
            param.Run = (arg) =>
            {
                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkCoughStartHelper())
                {
                    return;
                }

                if (checkForceCodexInstallStartHelper())
                {
                    return;
                }

                if (checkForceCodexStartHelper())
                {
                    return;
                }

                // While PlayerStatus.isLArmHemostasis holds, ReadyStart is re-requested (with 20
                // where the other requests pass 10) and Run returns. Item use, inventory, guard,
                // Em5540 damage and codex start are skipped for as long as it holds, while the
                // four checks above still run.
                if (PlayerStatus.isLArmHemostasis)
                {
                    requestMotion("ReadyStart", 1u, 0, 20, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                    return;
                }

                if (checkUseItemHelper())
                {
                    return;
                }

                if (checkInventoryStartHelper())
                {
                    return;
                }

                if (tryGuardStart())
                {
                    return;
                }

                // Reached only when no guard was started, so guarding takes priority over entering
                // the Em5540 damage motions.
                if (checkDamageEm5540StartHelper())
                {
                    return;
                }
                
                // Codex start is tried only when PlayerStatus.IsMoveRun is false; its result is
                // not needed because it is the last step.
                if (!PlayerStatus.IsMoveRun)
                {
                    checkCodexStartHelper();
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Opening of the guard. When cancelling is accepted, item use, inventory and guard end may
        /// interrupt it; otherwise the start motion plays out and hands over to the Hands.Guard
        /// loop when it ends.
        /// </summary>
        private void processGuardStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsGuardStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsGuardStart;
            };
            param.Run = (arg) =>
            {
                // Sampled once at the top of Run, before the put-away check, so all three cancel
                // checks below use the same value from this call.
                var isGuardCancelAccepted = isGuardCancelAcceptedSequence;
                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (isGuardCancelAccepted)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }

                    if (checkInventoryStartHelper())
                    {
                        return;
                    }

                    if (checkGuardEndHelper())
                    {
                        return;
                    }
                }

                // Reached when cancelling is not accepted or no cancel check fired; the guard loop
                // takes over only after the start motion has finished.
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Hands.Guard", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Held guard. It stays while the Guard command is requested; put weapon away, item use and
        /// inventory are checked first, and once the command is released checkGuardEndHelper
        /// requests the end motion.
        /// </summary>
        private void processGuard(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsGuard);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsGuard;
            };
            param.Run = (arg) =>
            {
                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (checkUseItemHelper())
                {
                    return;
                }

                if (checkInventoryStartHelper())
                {
                    return;
                }

                // Last step, so its result is not needed; it requests Hands.GuardEnd, or
                // LookAtTattooEnd when PlayerStatus reports a LookAtTattoo action.
                checkGuardEndHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Lowering the guard. While isGuardAcceptedSequence holds, item use, inventory or a fresh
        /// guard can cut it short; otherwise it returns to Hands.ReadyStart when the motion ends.
        /// </summary>
        private void processGuardEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsGuardEnd);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsGuardEnd;
                hasTransitionToGuard = false;
            };
            param.Run = (arg) =>
            {
                // Recomputed on every Run before the put-away check, so for the whole state
                // hasTransitionToGuard mirrors isGuardAcceptedSequence for outside readers, and
                // the block below uses that same value.
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (checkPutWeaponAwayHelper())
                {
                    return;
                }

                if (hasTransitionToGuard)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }

                    if (checkInventoryStartHelper())
                    {
                        return;
                    }

                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Hit while guarding. Only a fresh guard can interrupt it, with no put-away, item or
        /// inventory checks; otherwise it plays to the end and returns to Hands.ReadyStart.
        /// </summary>
        private void processGuardDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsGuardDamage);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsGuardDamage;
                hasTransitionToGuard = false;
            };
            param.Run = (arg) =>
            {
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// One handler covers the four directional hit tags; all four report HandsDamage and share
        /// the exit rules of guard damage.
        /// </summary>
        private void processDamage(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageF);
            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageL);
            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageR);
            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageB);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsDamage;
                hasTransitionToGuard = false;
            };
            param.Run = (arg) =>
            {
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// First of the three Em5540 damage states. Entering it sets isEm5550ArmSetActive on the
        /// damage controller; only the end state clears that flag, at its trigger frame or on its
        /// exit.
        /// </summary>
        private void processDamageSpEm5540Start(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageSpEm5540Start);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsDamageSpEm5540Start;
                hasTransitionToGuard = false;

                // When the damage controller is absent the arm flag is never set, and the end
                // state's clears are skipped the same way.
                if (PlayerDamageController != null)
                {
                    PlayerDamageController.isEm5550ArmSetActive = true;
                }
            };
            param.Run = (arg) =>
            {
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                // When the start motion finishes the effect is checked first: if PlayerStatus no
                // longer reports it effective the end motion is requested, otherwise the
                // Hands.DamageSpEm5540 loop plays.
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkDamageEm5540EndHelper())
                    {
                        return;
                    }

                    requestMotion("Hands.DamageSpEm5540", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Loop state with no motion-end test: it leaves as soon as isDamageSpEm5540Effective turns
        /// false, or earlier into a guard.
        /// </summary>
        private void processDamageSpEm5540(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageSpEm5540);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsDamageSpEm5540;
                hasTransitionToGuard = false;
            };
            param.Run = (arg) =>
            {
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                checkDamageEm5540EndHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        private void processDamageSpEm5540End(MotionDelegate.AddTagHandlerParam param)
        {
            // One variable per registration, shared by this handler's three callbacks through
            // closure capture; LateEnter resets it so each pass through the state clears the arm
            // flag once.
            var isEm5550Swept = false;

            param.Hashes.Add(PlayerDefine.MotionTag.HandsDamageSpEm5540End);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsDamageSpEm5540End;
                hasTransitionToGuard = false;

                isEm5550Swept = false;
            };
            param.Run = (arg) =>
            {
                // The arm flag is cleared once, on the first Run at motion frame 77 or later. At
                // frame 76 nothing happens; from 77 the controller flag is cleared and
                // isEm5550Swept stops later Runs from repeating it.
                if (!isEm5550Swept && 77 <= getMotionFrame(arg.LayerIndex))
                {
                    isEm5550Swept = true;

                    if (PlayerDamageController != null)
                    {
                        PlayerDamageController.isEm5550ArmSetActive = false;
                    }
                }

                // The guard check comes after the sweep check, so a guard started before frame 77
                // leaves the clearing to LateExit.
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;

                // If the state is left before frame 77, for example by a guard at frame 40, the
                // arm flag is cleared here instead, so it does not stay set after the end state.
                if (!isEm5550Swept && PlayerDamageController != null)
                {
                    PlayerDamageController.isEm5550ArmSetActive = false;
                }
            };
        }

        /// <summary>
        /// Bringing up the codex. Item use and guard can interrupt while guard transitions are
        /// accepted; after the motion ends, checkCodexEndHelper may end it at once, otherwise the
        /// Hands.Codex motion follows.
        /// </summary>
        private void processCodexStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsCodexStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsCodexStart;
                hasTransitionToGuard = false;
            };
            param.Run = (arg) =>
            {
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }

                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkCodexEndHelper())
                    {
                        return;
                    }

                    requestMotion("Hands.Codex", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Codex held while standing. Checks run in this priority: cough, forced codex, item use,
        /// lowering the weapon, inventory, guard, codex end; if none fires and the player is
        /// running, the hands go back to Hands.ReadyStart.
        /// </summary>
        private void processCodexIdle(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsCodexIdle);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsCodexIdle;
                // Guard transitions are allowed for the whole idle state rather than recomputed on
                // each Run as in the codex start and end states.
                hasTransitionToGuard = true;
            };
            param.Run = (arg) =>
            {
                if (checkCoughStartHelper())
                {
                    return;
                }
                
                if (checkForceCodexStartHelper())
                {
                    return;
                }

                if (checkUseItemHelper())
                {
                    return;
                }

                if (checkDownWeaponStartHelper())
                {
                    return;
                }
                
                if (checkInventoryStartHelper())
                {
                    return;
                }

                if (tryGuardStart())
                {
                    return;
                }

                if (checkCodexEndHelper())
                {
                    return;
                }
                
                if (PlayerStatus.IsMoveRun)
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Moving variant of the codex hold; its checks and their order match processCodexIdle, and
        /// only the UpperActionID differs.
        /// </summary>
        private void processCodexMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsCodexMove);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsCodexMove;
                hasTransitionToGuard = true;
            };
            param.Run = (arg) =>
            {
                if (checkCoughStartHelper())
                {
                    return;
                }

                if (checkForceCodexStartHelper())
                {
                    return;
                }

                if (checkUseItemHelper())
                {
                    return;
                }

                if (checkDownWeaponStartHelper())
                {
                    return;
                }

                if (checkInventoryStartHelper())
                {
                    return;
                }

                if (tryGuardStart())
                {
                    return;
                }

                if (checkCodexEndHelper())
                {
                    return;
                }

                if (PlayerStatus.IsMoveRun)
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// Putting the codex away. After the motion ends checkCodexStartHelper can reopen it
        /// directly; otherwise the hands return to Hands.ReadyStart.
        /// </summary>
        private void processCodexEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsCodexEnd);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsCodexEnd;
                hasTransitionToGuard = false;
            };
            param.Run = (arg) =>
            {
                hasTransitionToGuard = isGuardAcceptedSequence;
                if (hasTransitionToGuard)
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }

                    if (tryGuardStart())
                    {
                        return;
                    }
                }

                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkCodexStartHelper())
                    {
                        return;
                    }

                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                hasTransitionToGuard = false;
            };
        }

        /// <summary>
        /// No interruption checks at all: this state ends only when its motion finishes, into
        /// Hands.ReadyStart.
        /// </summary>
        private void processLArmDamageToHands(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.HandsLArmDamageToHands);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.HandsLArmDamageToHands;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("Hands.ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Only tracks actionID; with no Run callback, leaving this state depends on requests made
        /// elsewhere. processPutWeaponAway requests this motion.
        /// </summary>
        private void processUseBaseLayer(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.UseBaseLayer);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.UseBaseLayer;
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// The weapon is hidden for the whole prone state and shown again on exit; item use is the
        /// only check, and its result is not needed since nothing follows it.
        /// </summary>
        private void processProne(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.Prone);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonProne;
                setWeaponDisp(false);
            };
            param.Run = (arg) =>
            {
                checkUseItemHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
                setWeaponDisp(true);
            };
        }

        /// <summary>
        /// Covers both the DownWeaponStart and DownCodexStart tags. When the motion ends it goes on
        /// to the DownWeapon loop while isDownWeaponActionRequested holds; if the request has
        /// already gone it tries codex start, then ReadyStart.
        /// </summary>
        private void processDownWeaponStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.DownWeaponStart);
            param.Hashes.Add(PlayerDefine.MotionTag.DownCodexStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonDownWeaponStart;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (!isDownWeaponActionRequested)
                    {
                        if (checkCodexStartHelper())
                        {
                            return;
                        }

                        requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                        return;
                    }

                    requestMotion("DownWeapon", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Holds the lowered weapon with no motion-end test until isDownWeaponActionRequested turns
        /// false, then tries codex start before falling back to ReadyStart.
        /// </summary>
        private void processDownWeapon(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.DownWeapon);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonDownWeapon;
            };
            param.Run = (arg) =>
            {
                if (!isDownWeaponActionRequested)
                {
                    if (checkCodexStartHelper())
                    {
                        return;
                    }

                    requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Nothing is checked until the motion ends; then item use and the menu-closed check run,
        /// and while the inventory menu stays open the state is kept.
        /// </summary>
        private void processInventory(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.Inventory);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonInventory;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }

                    checkInventoryEndHelper();
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Opening the inventory with the codex. After the motion ends: item use, then menu closed,
        /// then MenuManager.Instance.isDownArm2inventory picks InventoryDetailSearch when true and
        /// InventoryCodex when false.
        /// </summary>
        private void processInventoryCodexStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.InventoryCodexStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonInventoryCodexStart;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkUseItemHelper())
                    {
                        return;
                    }

                    if (checkInventoryEndHelper())
                    {
                        return;
                    }

                    if (MenuManager.Instance.isDownArm2inventory())
                    {
                        requestMotion("InventoryDetailSearch", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                        return;
                    }

                    requestMotion("InventoryCodex", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Inventory held. Every Run checks item use and menu closed, then moves to
        /// InventoryDetailSearch once isDownArm2inventory turns true.
        /// </summary>
        private void processInventoryCodex(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.InventoryCodex);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonInventoryCodex;
            };
            param.Run = (arg) =>
            {
                if (checkUseItemHelper())
                {
                    return;
                }

                if (checkInventoryEndHelper())
                {
                    return;
                }

                if (MenuManager.Instance.isDownArm2inventory())
                {
                    requestMotion("InventoryDetailSearch", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                    return;
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Counterpart of the InventoryCodex state: when isDownArm2inventory turns false it
        /// requests InventoryCodexStart rather than InventoryCodex, so the start motion plays again
        /// before the hold.
        /// </summary>
        private void processInventoryDetailSearch(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.InventoryDetailSearch);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonInventoryDetailSearch;
            };
            param.Run = (arg) =>
            {
                if (checkUseItemHelper())
                {
                    return;
                }

                if (checkInventoryEndHelper())
                {
                    return;
                }

                if (!MenuManager.Instance.isDownArm2inventory())
                {
                    requestMotion("InventoryCodexStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                    return;
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Start of the forced codex. When the motion ends, checkForceCodexEndHelper may end it
        /// immediately; otherwise the ForceCodex motion is requested.
        /// </summary>
        private void processForceCodexStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonForceCodexStart;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkForceCodexEndHelper())
                    {
                        return;
                    }

                    requestMotion("ForceCodex", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Forced codex held: an operation request is checked before the end conditions, and the
        /// end check's result is not needed since it is last.
        /// </summary>
        private void processForceCodexIdle(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexIdle);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonForceCodexIdle;
            };
            param.Run = (arg) =>
            {
                if (checkForceCodexOperationHelper())
                {
                    return;
                }

                checkForceCodexEndHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Moving variant with the same checks and order as processForceCodexIdle.
        /// </summary>
        private void processForceCodexMove(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexMove);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonForceCodexMove;
            };
            param.Run = (arg) =>
            {
                if (checkForceCodexOperationHelper())
                {
                    return;
                }

                checkForceCodexEndHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Once the forced codex has played out, codex start can take over directly; otherwise
        /// ReadyStart is requested.
        /// </summary>
        private void processForceCodexEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexEnd);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonForceCodexEnd;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkCodexStartHelper())
                    {
                        return;
                    }

                    requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// No interruption checks: the install start plays out and then ForceCodexInstall is
        /// requested.
        /// </summary>
        private void processForceCodexInstallStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexInstallStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonForceCodexInstallStart;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("ForceCodexInstall", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        private void processForceCodexInstall(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexInstall);
            param.LateEnter = (arg) =>
            {
                // On entry the weapon is hidden and the codex controller is notified once, which
                // is skipped when the controller is missing.
                actionID = PlayerDefine.UpperActionID.CommonForceCodexInstall;

                setWeaponDisp(false);
                if (PlayerGenomeCodexController != null)
                {
                    PlayerGenomeCodexController.notifyInstall();
                }
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;

                // On exit the weapon is shown again and the install request is cleared, after
                // which isCodexInstallActionRequested reads false.
                setWeaponDisp(true);
                IsCodexInstallActionRequested = false;
            };
        }

        private void processForceCodexOperation(MotionDelegate.AddTagHandlerParam param)
        {
            // Captured by this handler's three callbacks and reset on entry, so the operation
            // fires at most once per pass through the state.
            bool isOperated = false;

            param.Hashes.Add(PlayerDefine.MotionTag.ForceCodexOperation);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonForceCodexOperation;

                setWeaponDisp(false);
                isOperated = false;
            };
            param.Run = (arg) =>
            {
                // On the first Run at motion frame 90 or later, a reset request sets
                // MenuManager.Instance.GenomeCodexRaderTarget to null; otherwise notifyOperation
                // is called on the codex controller if present. Leaving before frame 90 does
                // neither.
                if (!isOperated && 90 <= getMotionFrame(arg.LayerIndex))
                {
                    if (IsCodexResetActionRequested)
                    {
                        MenuManager.Instance.GenomeCodexRaderTarget = null;
                    }
                    else if (PlayerGenomeCodexController != null)
                    {
                        PlayerGenomeCodexController.notifyOperation();
                    }

                    isOperated = true;
                }

                // Both checks can act in one Run; the trigger check comes first, so it is not
                // skipped when the motion also ends in that Run.
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkForceCodexEndHelper())
                    {
                        return;
                    }

                    requestMotion("ForceCodex", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            // Both request flags are cleared on exit even if the trigger frame was never reached,
            // so a cancelled operation needs a new request.
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;

                setWeaponDisp(true);
                IsCodexOperationActionRequested = false;
                IsCodexResetActionRequested = false;
            };
        }

        /// <summary>
        /// LookAtTattoo sequence: the start motion plays out into LookAtTattoo, the hold leaves
        /// through checkGuardEndHelper, and the end motion returns to ReadyStart.
        /// </summary>
        private void processLookAtTattooStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LookAtTattooStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonLookAtTattooStart;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("LookAtTattoo", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        private void processLookAtTattoo(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LookAtTattoo);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonLookAtTattoo;
            };
            param.Run = (arg) =>
            {
                // Leaves once the Guard command is no longer requested. checkGuardEndHelper
                // chooses LookAtTattooEnd only when PlayerStatus.upperActionID is one of the two
                // LookAtTattoo IDs, and Hands.GuardEnd otherwise.
                checkGuardEndHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        private void processLookAtTattooEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.LookAtTattooEnd);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonLookAtTattooEnd;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Cough sequence: when the start motion ends, CoughEnd is requested if
        /// PlayerStatus.isCoughActionRequested has already dropped, otherwise the Cough loop plays.
        /// </summary>
        private void processCoughStart(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.CoughStart);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonCoughStart;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    if (checkCoughEndHelper())
                    {
                        return;
                    }

                    requestMotion("Cough", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Loops with no motion-end test until isCoughActionRequested turns false, then
        /// checkCoughEndHelper requests CoughEnd.
        /// </summary>
        private void processCough(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.Cough);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonCough;
            };
            param.Run = (arg) =>
            {
                checkCoughEndHelper();
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Plays out and returns to ReadyStart.
        /// </summary>
        private void processCoughEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.CoughEnd);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonCoughEnd;
            };
            param.Run = (arg) =>
            {
                if (isMotionEnd(arg.LayerIndex))
                {
                    requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;
            };
        }

        /// <summary>
        /// Putting the weapon away. From layer frame 16 on, Run hands the layer to UseBaseLayer,
        /// turns off always-movable for owner delegates 1 and 9 and hides the weapon.
        /// </summary>
        private void processPutWeaponAway(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(PlayerDefine.MotionTag.PutWeaponAway);
            param.LateEnter = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.CommonPutWeaponAway;

                // Cleared on entry, so the put-away request on PlayerOrder is consumed as soon as
                // this motion has started.
                PlayerOrder.setRequestPutWeaponAway(false);
            };
            param.Run = (arg) =>
            {
                float totalFrame = PlayerDefine.PutWeaponAwayTotalFrame;
                var checkFrame = 16f;
                var layerApp = Motion.getLayerApp(arg.LayerIndex);
                // Nothing happens before layer frame 16. The block has no once-only guard, so it
                // repeats on each Run at frame 16 or later until the state exits.
                if (layerApp.Frame >= checkFrame)
                {
                    // Passed where other requests pass 10. Example: with PutWeaponAwayTotalFrame
                    // at 40 and solver speed 0 at 2.0, the value is 40 − 16 / 2 = 32; at speed 1.0
                    // it is 40 − 16 = 24.
                    var frame = totalFrame - (checkFrame / layerApp.getSolverSpeed(0));

                    requestMotion("UseBaseLayer", 1u, 0, frame, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                    
                    // LateExit makes the same two calls, so the setting ends up false whether the
                    // state is left after or before frame 16.
                    MotionManager.setOwnerDelegateAlwaysMovable(1, false);
                    MotionManager.setOwnerDelegateAlwaysMovable(9, false);

                    setWeaponDisp(false);
                }
            };
            param.LateExit = (arg) =>
            {
                actionID = PlayerDefine.UpperActionID.Unknown;

                MotionManager.setOwnerDelegateAlwaysMovable(1, false);
                MotionManager.setOwnerDelegateAlwaysMovable(9, false);
            };
        }

        /// <summary>
        /// Returns true only when a PlayerWeaponChange component is found on this GameObject and
        /// its tryUseItem reports success. The component is looked up on each call rather than
        /// gathered with the others.
        /// </summary>
        private bool checkUseItemHelper()
        {
            var playerWeaponChange = GameObject.getComponent<PlayerWeaponChange>();
            if (playerWeaponChange != null)
            {
                bool isSucceeded = playerWeaponChange.tryUseItem();

                if (isSucceeded)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true whenever the inventory menu is closed, because either codex start took over
        /// or ReadyStart was requested; while the menu is open it returns false and the caller
        /// keeps its inventory state.
        /// </summary>
        private bool checkInventoryEndHelper()
        {
            if (!MenuManager.Instance.isOpenInventoryMenu())
            {
                if (checkCodexStartHelper())
                {
                    return true;
                }

                requestMotion("ReadyStart", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Ends the forced codex only when PlayerStatus reports none of isReceived,
        /// isCodexActionRequested and isCodexOperationActionRequested; any one keeps the state.
        /// These are PlayerStatus properties, not this class's flags. When ending, codex start is
        /// tried before ForceCodexEnd, and either way it returns true.
        /// </summary>
        private bool checkForceCodexEndHelper()
        {
            if (!PlayerStatus.isReceived && !PlayerStatus.isCodexActionRequested && !PlayerStatus.isCodexOperationActionRequested)
            {
                if (checkCodexStartHelper())
                {
                    return true;
                }

                requestMotion("ForceCodexEnd", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true, with CoughEnd requested, once PlayerStatus.isCoughActionRequested is
        /// false; callers keep the cough going while it is true.
        /// </summary>
        private bool checkCoughEndHelper()
        {
            if (!PlayerStatus.isCoughActionRequested)
            {
                requestMotion("CoughEnd", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Acts only when the Guard command is no longer requested, and then returns true. The end
        /// motion is chosen from PlayerStatus.upperActionID, not this class's actionID:
        /// CommonLookAtTattooStart or CommonLookAtTattoo gives LookAtTattooEnd, and any other value
        /// gives Hands.GuardEnd.
        /// </summary>
        private bool checkGuardEndHelper()
        {
            if (!commandUpdater.isRequested(Command.PlayerCommandID.Guard))
            {
                switch (PlayerStatus.upperActionID)
                {
                    case PlayerDefine.UpperActionID.CommonLookAtTattooStart:
                    case PlayerDefine.UpperActionID.CommonLookAtTattoo:
                    {
                        requestMotion("LookAtTattooEnd", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                        return true;
                    }
                }

                requestMotion("Hands.GuardEnd", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                return true;
            }

            return false;
        }

        /// <summary>
        /// An effective Em5540 damage starts Hands.DamageSpEm5540Start. Otherwise, an arm flag
        /// still set on the damage controller leads to Hands.DamageSpEm5540End, whose sweep or
        /// LateExit clears it.
        /// </summary>
        private bool checkDamageEm5540StartHelper()
        {
            if (PlayerStatus.isDamageSpEm5540Effective)
            {
                requestMotion("Hands.DamageSpEm5540Start", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                return true;
            }

            if (PlayerDamageController != null && PlayerDamageController.isEm5550ArmSetActive)
            {
                requestMotion("Hands.DamageSpEm5540End", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true with Hands.DamageSpEm5540End requested as soon as the damage is no longer
        /// effective; the start and loop states use it to leave.
        /// </summary>
        private bool checkDamageEm5540EndHelper()
        {
            if (!PlayerStatus.isDamageSpEm5540Effective)
            {
                requestMotion("Hands.DamageSpEm5540End", 1u, 0, 10, InterpolationMode.LERP, InterpolationCurve.SMOOTH_STEP);
                return true;
            }

            return false;
        }

        /// <summary>
        /// PlayerStatus and PlayerOrder come through the Util character lookups and the rest
        /// through getComponent on this GameObject.
        /// </summary>
        private void gatherComponents()
        {
            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
            PlayerDamageController = GameObject.getComponent<PlayerDamageController>();
            PlayerGenomeCodexController = GameObject.getComponent<PlayerGenomeCodexController>();
            MotionManager = GameObject.getComponent<MotionManager>();
            PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(GameObject);
            EquipManager = GameObject.getComponent<EquipManager>();
            Motion = GameObject.getComponent<Motion>();
        }

        /// <summary>
        /// Counterpart of gatherComponents: each reference it fills is set back to null here.
        /// </summary>
        private void releaseComponents()
        {
            PlayerStatus = null;
            PlayerDamageController = null;
            PlayerGenomeCodexController = null;
            MotionManager = null;
            PlayerOrder = null;
            EquipManager = null;
            Motion = null;
        }
    }
}
