/*
 * Runs this enemy's command actions, effects, speech messages and scripted event reactions.
 * doAwake registers the command actions and caches sibling components, and doStart registers
 * animation tags, sets the terrain filter and adds three event-action handlers. Each update tries
 * to draw a queued TagMessage, refreshes the patrol dash permission from health, and drives the
 * look-at agent while patrolling. The damage, resist, slip-fire and death hooks branch on
 * Em3100Think's think state: patrol states skip slip fire and death, while BugHole turns hits into
 * stun, part-based damage or a scripted death.
 */
using app.Collision;
using via;
using via.attribute;
using app.Em3100;
using app.Em3100.Message;
using via.gui;
using app.AI;
using Em3100Action = app.Em3100.Action;

namespace app
{
    [MenuCategory("Behavior/Enemy/Em3100/")]
    public class Em3100ActionController : EnemyActionController
    {
        private Em3100Order MyOrder;
        private Em3100Think MyThink;
        private InteractEventAction MyInteractEventAction;
        private EquipManager MyEquipManager;
        private GameEventActionController MyGameEventActionController;
        private Em3100LookAtController MyLookAtController;
        private PushbackWeapon MyPushBackWeapon;

        /// <summary>
        /// Each effect handle is kept so that a new request is skipped while the previous effect
        /// still emits, and so that the finish methods can stop it.
        /// </summary>
        private CreatedEffectContainer ResidentEffect;
        private CreatedEffectContainer BugDropEffect;
        private CreatedEffectContainer BugHoleGokiEffect;
        private CreatedEffectContainer BugGatherEffect;

        /// <summary>
        /// Handle of the last drawn message. setMessage draws nothing new until it ends.
        /// </summary>
        private MessageSystem.Handle MyMessageHandle;
        private TagMessage MyMessageStatus;
        /// <summary>
        /// Gate checked by setMessage. doUpdate restarts it at 1 second after each successful draw.
        /// </summary>
        private TinyTimer MyMessageDelayTimer = new TinyTimer();

        private AILookAtAgent LookAtAgantController;

        #region 外部関数
        /// <summary>
        /// Each state property reports whether the matching command action is active. IsRun checks
        /// DashMove, not Run.
        /// </summary>
        public bool IsIdle
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.Idle);
            }
        }

        public bool IsWalk
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.Walk);
            }
        }
        public bool IsRun
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.DashMove);
            }
        }
        public bool IsMove
        {
            get
            {
                return this.IsWalk || this.IsRun;
            }
        }
        public bool IsDamage
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.Damage);
            }
        }
        public bool IsDead
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.Dead);
            }
        }
        /// <summary>
        /// Set true only by onSlipFireStart in the BugHole state and cleared only by onSlipFireEnd
        /// in that state.
        /// </summary>
        public bool IsFireSlipDamage
        {
            get;set;
        }

        public bool IsBugHoleInstruct
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.BugHoleInstruct);
            }
        }
        public bool IsPatrolBugInstruct
        {
            get
            {
                return MyCommandActionContainer.isActive((int)Em3100Action.Hash.Command.PatrolBugInstruct);
            }
        }



        /// <summary>
        /// A value of 0 (None) means nothing is queued. setMessage consumes the value once its
        /// lookup succeeds.
        /// </summary>
        public TagMessage MessageStatus
        {
            set
            {
                MyMessageStatus = value;
            }
            get
            {
                return MyMessageStatus;
            }
        }
        #endregion

        protected override void doAwake()
        {
            base.doAwake();
            // Registers every command action type. requestCommandAction later selects one by its
            // Em3100Action command hash.
            MyCommandActionContainer.add<Em3100Action.Dead>();
            MyCommandActionContainer.add<Em3100Action.Stun>();
            MyCommandActionContainer.add<Em3100Action.FireDamage>();
            MyCommandActionContainer.add<Em3100Action.Damage>();
            MyCommandActionContainer.add<Em3100Action.Grapple>();
            MyCommandActionContainer.add<Em3100Action.BugHoleInstruct>();
            MyCommandActionContainer.add<Em3100Action.Turn>();
            MyCommandActionContainer.add<Em3100Action.DiscoveryTurn>();
            MyCommandActionContainer.add<Em3100Action.DiscoveryLoop>();
            MyCommandActionContainer.add<Em3100Action.Suspicion>();
            MyCommandActionContainer.add<Em3100Action.PatrolBugInstruct>();
            MyCommandActionContainer.add<Em3100Action.Run>();
            MyCommandActionContainer.add<Em3100Action.DLC_TestAction>();
            MyCommandActionContainer.add<Em3100Action.WalkEvade>();
            MyCommandActionContainer.add<Em3100Action.DoorOpen>();
            MyCommandActionContainer.add<Em3100Action.Walk>();
            MyCommandActionContainer.add<Em3100Action.Cough>();
            MyCommandActionContainer.add<Em3100Action.OverLook>();
            MyCommandActionContainer.add<Em3100Action.WalkOverLook>();
            MyCommandActionContainer.add<Em3100Action.WalkLookBackTurn>();
            MyCommandActionContainer.add<Em3100Action.WalkLookBack>();
            MyCommandActionContainer.add<Em3100Action.SetHair>();
            MyCommandActionContainer.add<Em3100Action.WalkFret>();
            MyCommandActionContainer.add<Em3100Action.Fret>();
            MyCommandActionContainer.add<Em3100Action.Idle>();

            MyOrder = Util.getCharacterOrder<Em3100Order>(GameObject);
            MyThink = GameObject.getComponent<Em3100Think>();
            MyInteractEventAction = Util.getComponentInChildren<InteractEventAction>(GameObject);
            MyEquipManager = GameObject.getComponent<EquipManager>();
            // Null when the base look-at controller is a different type.
            MyLookAtController = this.lookAtController as Em3100LookAtController;
            MyGameEventActionController = GameObject.getSameComponent<GameEventActionController>();
            MyPushBackWeapon = GameObject.getComponent<PushbackWeapon>();
            LookAtAgantController = Util.getComponentInChildren<AILookAtAgent>(GameObject);

            IsFireSlipDamage = false;

        }
        protected override void doStart()
        {
            base.doStart();

            Em3100ActionTag.registerToBasicAnimationController(this.myBasicAnimController);
            this.movementController.setFilterInfo(CollisionSystem.Filter.TerrainCheckEnemy);

            // Needs MyGameEventActionController, which doAwake caches.
            setupEventActionProcess();
        }
        protected override void doUpdate()
        {
            base.doUpdate();
            // After a message is drawn, at least 1 second must pass before the next one.
            if (setMessage())
            {
                MyMessageDelayTimer.set(1f);
            }

            // Dash is allowed once health is at or below the directive's threshold. For example, a
            // threshold of 500 with health 480 allows it, and health 600 does not. Outside these
            // states, the last value stays.
            if (MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol)
            {
                IEm3100Status p = this.enemyStatus as IEm3100Status;
                p.IsCanPatrolDash = enemyStatus.health <= MyThink.currentDirective.patrolParam.ThreashouldHPDash;
            }


            if (LookAtAgantController != null)
            {
                if (MyThink.currentThinkType == ThinkState.Patrol || MyThink.currentThinkType == ThinkState.Birthday_Patrol)
                {
                    // Switched only when it differs, so the agent stays active exactly while
                    // walking.
                    if (IsWalk != LookAtAgantController.isActive)
                    {
                        LookAtAgantController.setActivate(this.IsWalk);
                    }

                    var targetPos = LookAtAgantController.getLookAtTargetPosition();
                    // An inactive agent or a null target clears the look-at, so the head does not
                    // keep an old point.
                    if (LookAtAgantController.isActive && targetPos != null)
                    {
                        lookAtController.setLookAtPosition(targetPos);
                    }
                    else
                    {
                        lookAtController.clearLookAtPosition();
                    }
                }
                else
                {
                    // Outside patrol states, the agent is switched off and the look-at cleared on
                    // every update.
                    LookAtAgantController.setActivate(false);
                    lookAtController.clearLookAtPosition();
                }
            }
        }

        public void ResistInit()
        {
            enemyResistController.initialize(GameObject, resistParameter);
        }

        public void requestLadderFallAttackArea()
        {
            hitController.addManualRequest(11u);
        }
        /// <summary>
        /// processMotherFallDead calls this on each Run frame once its motion has ended.
        /// </summary>
        public void requestDeadAttackArea()
        {
            this.hitController.addManualRequest(10u);
        }

        /// <summary>
        /// Scripted death in the bug hole. It stops a right-hand lantern, ends the bug-drop effect
        /// and the battle, adds hit skip id 0, starts the interaction, reports the death to the
        /// spawn manager, and finally switches the think state to BugHoleDead.
        /// </summary>
        public void requestBugHoleDeadAction()
        {
            Weapon w =  MyEquipManager.equipWeaponRight;
            // Only a lantern in the right hand is shut down. Any other weapon is left as is.
            if(w)
            { 
                var l = w as WpLantern;
                if(l)
                {
                    l.ChainEnabled(false);
                    l.FinishEffect();
                    l.RequestTimeLineKickerContainer();
                }
            }


            finishBugDropEffect();
            sendBattleEnded();

            this.hitController.addRequestSkipId(0);
            MyInteractEventAction.startInteract();
            MyThink.spawnManager.DeadBugEnemy();

            Em3100ThinkStateSet set = new Em3100ThinkStateSet();
            set.ThinkState = ThinkState.BugHoleDead;
            MyOrder.setThinkState(set);
        }

        public void requestResidentEffect()
        {
            // A new effect starts only when none exists or the previous one has finished emitting,
            // so repeated calls do not stack copies.
            if (ResidentEffect == null || ResidentEffect.isFinishedEmitting)
            {
                EffectID id = Em3100Effect.IDHolder.getID(Em3100Effect.IDAlias.Resident);
                ResidentEffect = this.objectEffectManager.requestEffect(id);
            }
        }

        public void finishResidentEffect()
        {
            // The handle is kept after finishing. A later request checks isFinishedEmitting before
            // starting again.
            if (ResidentEffect != null)
            {
                ResidentEffect.finishAll();
            }
        }

        public void requestBugDropEffect()
        {
            if (BugDropEffect == null || BugDropEffect.isFinishedEmitting)
            {
                EffectID id = Em3100Effect.IDHolder.getID(Em3100Effect.IDAlias.BugDrop);
                BugDropEffect = this.objectEffectManager.requestEffect(id);
            }
        }

        public void finishBugDropEffect()
        {
            if (BugDropEffect != null)
            {
                BugDropEffect.finishAll();
            }
        }

        public void requestBugHoleGokiEffect()
        {
            if (BugHoleGokiEffect == null || BugHoleGokiEffect.isFinishedEmitting)
            {
                EffectID id = Em3100Effect.IDHolder.getID(Em3100Effect.IDAlias.BugHoleGoki);
                BugHoleGokiEffect = this.objectEffectManager.requestEffect(id);
            }
        }

        public void finishBugHoleGokiEffect()
        {
            if (BugHoleGokiEffect != null)
            {
                BugHoleGokiEffect.finishAll();
            }
        }

        public void requestBugGatherEffect()
        {
            if (BugGatherEffect == null || BugGatherEffect.isFinishedEmitting)
            {
                EffectID id = Em3100Effect.IDHolder.getID(Em3100Effect.IDAlias.BugGather);
                BugGatherEffect = this.objectEffectManager.requestEffect(id);
            }
        }
        public void finishBugGatherEffect()
        {
            if (BugGatherEffect != null)
            {
                BugGatherEffect.finishAll();
            }
        }

        public void setPushBackWeaponActivation(bool isActive)
        {

            // Without a PushbackWeapon component, the call does nothing.
            if(MyPushBackWeapon == null)
            {
                return;
            }
            MyPushBackWeapon.IsActive = isActive;
}

        protected override void requestResistAction(ResistResultSet resultSet)
        {
            base.requestResistAction(resultSet);
            // Only in BugHole, and not during BugHoleInstruct. The damage variant comes from the
            // hit part: head gives Type 0, right-side limbs give 2, and everything else gives 1.
            // For example, a left upper arm hit gives Type 1.
            if (MyThink.currentThinkType == ThinkState.BugHole && !IsBugHoleInstruct)
            {
                ActionCode code = new ActionCode((int)Em3100Action.Hash.Command.Damage);
                if (resultSet.resistParts == EnemyResistParameter.EnemyResistParts.Head)
                {
                    code.Type = 0;
                }
                else if (resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightLowerArm
                        || resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightLowerLeg
                        || resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightUpperArm
                        || resultSet.resistParts == EnemyResistParameter.EnemyResistParts.RightUpperLeg)
                {
                    code.Type = 2;
                }
                else
                {
                    code.Type = 1;
                }

                this.myCommandActionController.requestCommandAction(code);
            }
        }

        protected override void requestDamageAction(ResistResultSet resultSet)
        {
            // The base is not called, so outside BugHole a damage result starts no action. In
            // BugHole, it stuns and clears the accumulated resist values.
            if (MyThink.currentThinkType == ThinkState.BugHole)
            {
                ActionCode code = new ActionCode((int)Em3100Action.Hash.Command.Stun);
                this.myCommandActionController.requestCommandAction(code);
                enemyResistController.resetAll();
            }
        }

        protected override void requestDeadAction()
        {
            // 特殊型の場合は死亡できない
            switch (MyThink.currentThinkType)
            {
                case ThinkState.Patrol:
                case ThinkState.DO_NOT_USE_RunAway:
                case ThinkState.Patrol_Ch3_2:
                case ThinkState.Birthday_Patrol:
                    break;
                default:
                    // BugHole uses the scripted death. Every other dying state requests the Dead
                    // command.
                    if (MyThink.currentThinkType == ThinkState.BugHole)
                    {
                        requestBugHoleDeadAction();
                    }
                    else
                    {
                        ActionCode code = new ActionCode((int)Em3100Action.Hash.Command.Dead);
                        this.myCommandActionController.requestCommandAction(code);
                    }
                    // Both death paths stop the resident effect and navigation.
                    finishResidentEffect();
                    MyThink.navigation.stop();
                    break;
            }
        }

        protected override void onSlipFireStart(HitController.DamageInfo damageInfo)
        {
            // Patrol states return before base handling, so slip fire has no effect on them.
            switch (MyThink.currentThinkType)
            {
                case ThinkState.Patrol:
                case ThinkState.DO_NOT_USE_RunAway:
                case ThinkState.Patrol_Ch3_2:
                case ThinkState.Birthday_Patrol:
                    return;
                default:
                    {
                        base.onSlipFireStart(damageInfo);
                        // BugHole flags the fire damage and starts FireDamage unless
                        // BugHoleInstruct is running.
                        if (MyThink.currentThinkType == ThinkState.BugHole)
                        {
                            IsFireSlipDamage = true;
                            if (!IsBugHoleInstruct)
                            {
                                ActionCode code = new ActionCode((int)Em3100Action.Hash.Command.FireDamage);
                                this.myCommandActionController.requestCommandAction(code);
                            }
                        }
                    }
                    break;
            }

        }
        protected override void onSlipFireEnd()
        {
            base.onSlipFireEnd();
            // The base always runs, but the flag is cleared only in BugHole.
            if (MyThink.currentThinkType == ThinkState.BugHole)
            {
                IsFireSlipDamage = false;
            }
        }

        /// <summary>
        /// Checks run in order: the timer (unless skipped), not dead or damaged, the previous
        /// message finished, a status is queued, and lookup data exists. The status is reset to
        /// None once its lookup succeeds, even when the GUID is empty or no MessageSystem exists.
        /// In the latter case the method still returns true.
        /// </summary>
        private bool setMessage(bool isIgnoreTimer = false)
        {
            System.Guid message = System.Guid.Empty;
            if (!isIgnoreTimer && !MyMessageDelayTimer.checkUpdate())
            {
                return false;
            }
            if (IsDead || IsDamage)
            {
                return false;
            }
            if (MyMessageHandle != null && !MyMessageHandle.IsEnd())
            {
                return false;
            }

            if (MessageStatus == 0)
            {
                return false;
            }
            MessageInfo currentInfo = Em3100MessageData.getMessageInfo(MessageStatus);
            if (currentInfo == null)
            {
                return false;
            }
            message = currentInfo.GUID;

            MessageStatus = TagMessage.None;

            if (message == System.Guid.Empty)
            {
                return false;
            }
            if (SingletonBehavior<MessageSystem>.Instance != null)
            {
                var draw = new DrawMessageParam(this.GameObject);
                MyMessageHandle = SingletonBehavior<MessageSystem>.Instance.drawMessage(message, draw, true);
            }
            return true;
        }
        /// <summary>
        /// Each handler adds its tag hash and the Enter, Run or Exit callbacks that run while that
        /// tag is active.
        /// </summary>
        private void setupEventActionProcess()
        {
            MyGameEventActionController.addProcess(processMotherCloseDoor);
            MyGameEventActionController.addProcess(processMotherFloorBreak);
            MyGameEventActionController.addProcess(processMotherFallDead);
        }

        private void processMotherCloseDoor(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3100Hash.EventActionStateTag.MotherCloseDoor);
            // While the tag is active, only the eyes follow the player's head, and Exit clears
            // this.
            param.Enter = (arg) =>
            {
                if (SingletonBehavior<ObjectManager>.Instance != null)
                {
                    var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                    MyLookAtController.setLookAtTargetEyeOnly(player, HumanJoint.Hash.Head);
                }
            };
            param.Exit = (arg) =>
            {
                MyLookAtController.clearTargetEyeOnly();
            };
        }
        private void processMotherFloorBreak(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3100Hash.EventActionStateTag.MotherFloorBreak);
            param.Enter = (arg) =>
            {
                // The current frame of motion layer 0 is passed to every MotionDestruct under the
                // prop, so the break starts from that frame.
                float frame = myMotion.Layer[0].Frame;
                var _BreakDoor = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(Group.Prop, "sm9199_BreakOldHouseUndeDoor02A"), null);
                // If the prop is missing, neither the effects nor the eye look-at start.
                if (_BreakDoor == null)
                {
                    return;
                }

                var breakList = new System.Collections.Generic.List<MotionDestruct>();
                Util.getComponentsInChildren(_BreakDoor, breakList);

                foreach (var breaks in breakList)
                {
                    breaks.setBreak(GameObject, 0, frame);
                }

                requestBugHoleGokiEffect();
                requestBugDropEffect();

                if (SingletonBehavior<ObjectManager>.Instance != null)
                {
                    var player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
                    MyLookAtController.setLookAtTargetEyeOnly(player, HumanJoint.Hash.Head);
                }

            };
            param.Exit = (arg) =>
            {
                MyLookAtController.clearTargetEyeOnly();
            };
        }

        private void processMotherFallDead(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Em3100Hash.EventActionStateTag.MotherFallDead);
            // Captured by both callbacks and reset on Enter. Once layer 0's motion ends, it
            // latches true, and the death attack area is requested on every later Run frame.
            bool isEnd = false;

            param.Enter = (arg) =>
            {
                isEnd = false;
            };

            param.Run = (arg) =>
            {
                if (myMotionManager.isMotionEnd(0) && !isEnd)
                {
                    isEnd = true;
                }

                if (isEnd)
                {
                    requestDeadAttackArea();
                }
            };
        }
    }
}
