/*
 * Runs one character's part in a scripted event action as a state machine in Process: Setup,
 * optional MoveInterp, MoveInterpEnd, PlayReady, Play, then ActionEnd or Stop.
 * startEventActionTask takes the GameEventAction from the task parameter, saves movement,
 * equipment and look-at state, and takes control away from the player. startInterp then warps the
 * object to the event start coordinate or plans an interpolation, and it can walk the player there
 * with synthesized stick input. Motion tag handlers set the end flags that update acts on, and
 * endEventActionTask restores the saved state. Two helper behaviors on the same GameObject read
 * this controller's Process and start coordinates in their late update.
 */
using app.Collision;
using app.Command;
using app.Havok;
using app.SequenceTrackObject;
using app.vr;
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.fsm;
using via.gui;
using debug = via.debug;
using via.motion;
using via.physics;
using Action = System.Action;

namespace app
{
    [MenuCategory("Behavior/Ingame")]
    [UpdateOrder(10)]
    public class GameEventActionController : EventActionBehavior, IDrawDebugText
    {
        /// <summary>
        /// Set by the End tag handler in processEventEnd when the tagged layer's motion ends or the
        /// enemy sequence reports its end. Cleared by startEventMotionTask. In Play, update uses it
        /// to finish the action.
        /// </summary>
        bool IsEventEnd;
        /// <summary>
        /// Set when the End tag is entered on a looping layer. Because isEndContinueAction includes
        /// this flag, update then calls endContinueAction (state ActionEnd) and never
        /// endCompleteAction.
        /// </summary>
        bool IsEventLoopEnd;
        SequenceController SequenceController;
        /// <summary>
        /// Refreshed every lateUpdate from the sequence track, so update checks for a cancel
        /// request with the value from the previous frame.
        /// </summary>
        bool IsCancelAccepted;
        bool IsDamageCancelAccepted;
        /// <summary>
        /// Assigned in setup from the task parameter. Many members dereference it without a null
        /// check, so they expect startEventActionTask to have run first.
        /// </summary>
        protected GameEventAction EventAction;
        Humanoid Humanoid;
        /// <summary>
        /// Every RigidBodyCharacter on the object or its children, collected once in doAwake. Each
        /// one is warped with the object when the event starts with a warp.
        /// </summary>
        RigidBodyCharacter[] RigidBodyCharacterComponents;
        MovementController MovementController;
        HitController HitController;
        EquipManager EquipManager;
        LookAtController LookAtController;
        /// <summary>
        /// These four are looked up in doAwake and may be null. Only PlayerStatus being non-null
        /// makes isControlPlayer true, which gates all player-only steps.
        /// </summary>
        IEnemyOrder EnemyOrder;
        IEnemyStatus EnemyStatus;
        IPlayerOrder PlayerOrder;
        IPlayerStatus PlayerStatus;
        /// <summary>
        /// Created, disabled, in doAwake, and only for player-controlled objects. For other objects
        /// it stays null, so its uses are guarded by isControlPlayer or a null check.
        /// </summary>
        DelayCameraInterpSetup DelayCameraInterp;
        /// <summary>
        /// Created lazily the first time startInterp handles a root-constrained event, then reused
        /// by later events on the same object.
        /// </summary>
        RootConstHelper ConstHelper;
        PlayerCamera PlCamera;
        CommandUpdater Commander;
        via.motion.Motion Motion;
        /// <summary>
        /// Latched true by updateRootConstraint once the root object's own event action is no
        /// longer active. After that the constraint stops moving this object until the next
        /// startEventActionTask clears it.
        /// </summary>
        bool IsRootConstEnd;
        /// <summary>
        /// Start coordinate from EventAction.calcStartPosRot. When isSetRootObjectToParent is set,
        /// it is relative to the root joint or root object and is converted by calcWorldCoord.
        /// Otherwise it is used as given.
        /// </summary>
        vec3 EventStartPos;
        Quaternion EventStartRot;
        /// <summary>
        /// False when EventAction.checkStartCoordValid failed in startInterp. While false, the
        /// object is hidden and its collider request is disabled, until update in Play finds a root
        /// object and retries.
        /// </summary>
        bool IsValidEventStartCoord;
        float CameraInterpTargetMotionSec;
        /// <summary>
        /// True only when the player walks to the start point by synthesized walk commands, instead
        /// of being interpolated there from the motion.
        /// </summary>
        bool IsInterpolationWithMoving;
        /// <summary>
        /// Keeps the put-away request from being sent twice when startInterp and
        /// startEventActionTask both want it. Cleared in endEventActionTask.
        /// </summary>
        bool IsRequestPutWeaponAway;
        /// <summary>
        /// These four hold the transform as it was at the end of the previous lateUpdate.
        /// setPosInterpOnMotionSetuped puts a player back to this pose before it starts the
        /// position interpolation.
        /// </summary>
        vec3 OldLocalPosition;
        Quaternion OldLocalRotation;
        vec3 OldPosition;
        Quaternion OldRotation;
        /// <summary>
        /// The walk stick force is lerped from StickForceOnStartInterp to TargetStickForceOnInterp
        /// while the player walks to the start point.
        /// </summary>
        float StickForceOnStartInterp;
        float TargetStickForceOnInterp;
        /// <summary>
        /// Parent captured at event start. endEventActionTask restores it when ParentAfterEvent is
        /// RestoreBeforeEvent.
        /// </summary>
        Transform ParentBeforeEvent;
        ProcessType Process;
        bool IsPreview;
        /// <summary>
        /// Handle and step index for the message sequence in processWaitPlayerDriving.
        /// </summary>
        MessageSystem.Handle MsgHandleOnWaitPlayerDriving;
        int WaitPlayerDrivingRoutine;
        /// <summary>
        /// Makes processGarageCarExplosion send the battle-ended notice only once from LateRun.
        /// LateExit sends it only if this is still false.
        /// </summary>
        bool IsGarageCarExplosionFinished;

        /// <summary>
        /// Forced end of the event task. Unless the controller is already stopped, it reports the
        /// end as a failure and moves to Stop. Because of the Stop check, EndHandler is not invoked
        /// twice for the same end.
        /// </summary>
        public override void endForceTask()
        {
            base.endForceTask();

            if (Process == ProcessType.Stop)
            {
                return;
            }

            this.notifyEventEnd(false);
            this.Process = ProcessType.Stop;
        }

        /// <summary>
        /// False only while the player is still walking to the start point (MoveInterp). Every
        /// other state, including Stop, counts as finished.
        /// </summary>
        public bool isInterpEnd()
        {
            if (Process == ProcessType.MoveInterp) return false;

            return true;
        }

        /// <summary>
        /// Prepares how the object reaches the event start coordinate. It warps the object there,
        /// plans a motion-driven interpolation, or, for a player, walks it there and schedules the
        /// delayed camera interpolation. Without a start position, it only re-parents the object to
        /// the root if that is requested.
        /// </summary>
        public void startInterp(bool isPreview = false)
        {
            if (MovementController != null)
            {
                // load restores any snapshot left from an earlier event before save takes a new
                // one. So the snapshot holds the pre-event values, not values an earlier event
                // changed.
                this.MovementWork.load();
                this.MovementWork.save();
                // Root motion translation and rotation are zeroed until onInterpEnd or
                // startEventMotionTask turns them back on. This keeps the motion from moving the
                // object away from the start point early.
                MovementController.RootTransScaleZeroForEvent = true;
                MovementController.RootRotationScaleZeroForEvent = true;
                if (EventAction.isMovementAdjustOff)
                {
                    MovementController.isApplyGravityForEvent = false;
                    MovementController.IsAdjust = false;
                    MovementController.IsUpdateRotation = false;
                }
            }

            // The special fixed press priority set here is cleared by clrExtraPressPriority in
            // endEventActionTask.
            if (this.HitController != null && EventAction.PressPriority == GameEventAction.PressPriorityType.SpecialFix)
            {
                this.HitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press7_Fix);
            }

            // MoveInterpEnd is the default. The player branch below switches to MoveInterp only
            // when it decides to walk.
            this.Process = ProcessType.MoveInterpEnd;
            this.IsInterpolationWithMoving = false;
            if (EventAction.isClearParentOnEvent)
            {
                this.GameObject.Transform.Parent = null;
                this.GameObject.Transform.ParentJoint = "";
            }
            if (this.isUseStartPos)
            {
                // The start coordinate is computed even when it is invalid. update in Play
                // recomputes it once a root object is available.
                this.IsValidEventStartCoord = EventAction.checkStartCoordValid();

                EventAction.calcStartPosRot(this.GameObject.Transform.Position, out var startPos, out var startRot);
                this.EventStartPos = startPos;
                this.EventStartRot = startRot;
                // With no valid start coordinate, the object is hidden and its collider request is
                // disabled. No warp or interpolation is planned.
                if (!IsValidEventStartCoord)
                {
                    setActivateBecauseOfInvalidStartCoord(false);
                    return;
                }

                // Warp path: all three interpolators are cleared so that none of them moves the
                // object off the warped coordinate.
                if (EventAction.IsStartWarp)
                {
                    this.PosInterpAfterStartEvent.clear();
                    this.PosInterpForRootConst.clear();
                    this.PosInterp.clear();

                    warpCoord();
                    //reset使いたいけど、waitActiveColliderが見られてないのでwarp
                    if (RigidBodyCharacterComponents != null)
                    {
                        // After the transform warp, each non-null rigid body character found in
                        // doAwake is warped too.
                        foreach (var body in RigidBodyCharacterComponents)
                        {
                            if (body != null)
                            {
                                body.warp();
                            }
                        }
                    }

                    //基本Interpolationなし、ダメージやMessage表示にRootConstを使用しているのみ
                    if (EventAction.IsRootConst)
                    {
                        // One helper per GameObject. request stores this controller and enables
                        // the helper, which then applies the root constraint in its lateUpdate.
                        if (this.ConstHelper == null)
                        {
                            this.ConstHelper = GameObject.createComponent<RootConstHelper>();
                        }
                        this.ConstHelper.request(this);
                    }

                    // isControlPlayer implies that doAwake created DelayCameraInterp. The camera
                    // is set to the start coordinate without interpolation once Process reaches
                    // Play.
                    if (isControlPlayer && EventAction.IsStartWarp)
                    {
                        this.DelayCameraInterp.requestNoInterpolation(this, EventAction);
                    }

                    // Program-driven movement stays off until startEventMotionTask turns it back
                    // on.
                    if (this.PlayerOrder != null)
                    {
                        this.PlayerOrder.setForceDisableProgramMovement(true);
                    }
                }
                else
                {
                    float setMotionOfsSec = LerpSec;
                    if (EventAction.InterpolationSec >= 0.0f) setMotionOfsSec = EventAction.InterpolationSec;

                    this.IsInterpolationWithMoving = false;
                    // The player walks to the start point only when the interpolation is not
                    // delayed, the event is not root-constrained, no external set-motion task is
                    // running, and the player is outside LerpStartRadius on the XZ plane.
                    if (isControlPlayer)
                    {
                        if (!EventAction.isInterpDelay && !EventAction.IsRootConst && !this.PlayerStatus.isSetMotionExternalTask)
                        {
                            this.IsInterpolationWithMoving = !isInInterpStartDistanceForPlayer;
                        }
                    }

                    if (this.EventAction.IsRootConst)
                    {
                        if (this.ConstHelper == null)
                        {
                            this.ConstHelper = GameObject.createComponent<RootConstHelper>();
                        }
                        this.ConstHelper.request(this);
                    }

                    if (isControlPlayer)
                    {
                        if (this.Commander != null)
                        {
                            // The stick force starts at the player's current walk force, or 0 if
                            // not walking. It ramps to at least MinTargetStickForceOnInterp over
                            // SecLerpStickForceOnInterp. Example: current 0.3 gives a target of
                            // max(0.65, 0.3) = 0.65, reached after 0.2 s.
                            this.StickForceOnStartInterp = 0.0f;
                            if (this.Commander.isRequested(CommonID.Walk))
                            {
                                this.StickForceOnStartInterp = this.Commander.getStickForce(CommonID.Walk);
                            }
                            this.TargetStickForceOnInterp = math.max(this.MinTargetStickForceOnInterp, this.StickForceOnStartInterp);

                            this.TimerLerpStickForceOnInterp.set(this.SecLerpStickForceOnInterp);
                            // updatePlayerCommand is pushed here and removed in update during Play
                            // and in endEventActionTask.
                            this.Commander.pushExternalUpdater(updatePlayerCommand);
                        }

                        if (this.PlayerOrder != null)
                        {
                            PlayerOrder.setForceDisableTouch(true);
                        }

                        // This is the expected time to reach the start point. It comes from
                        // estimateMoveInterpSec when walking, and from
                        // via.Application.ElapsedSecond otherwise.
                        float moveInterpEndSec = 0.0f;
                        if (this.IsInterpolationWithMoving)
                        {
                            this.Process = ProcessType.MoveInterp;
                            if (this.PlayerOrder != null)
                            {
                                this.PlayerOrder.setForbidTerrainMove(true);
                            }

                            float estimatedMoveInterpSec = estimateMoveInterpSec();
                            moveInterpEndSec = estimatedMoveInterpSec;
                        }
                        else
                        {
                            moveInterpEndSec = via.Application.ElapsedSecond;
                        }


                        float displayInterpSec = 0.0f;
                        // Camera target time. Without a configured value, it is raised so that the
                        // move plus the target lasts at least CameraInterpMinSec. Example: default
                        // 0.37 and move 0.2: 0.2 < 0.75 - 0.37 = 0.38, so the target becomes 0.75
                        // - 0.2 = 0.55. With move 0.5 it stays 0.37.
                        if (EventAction.CameraInterpEndSec >= 0.0f)
                            CameraInterpTargetMotionSec = EventAction.CameraInterpEndSec;
                        else
                        {
                            CameraInterpTargetMotionSec = DefaultCameraInterpTargetMotionSec;
                            //  移動補間ありでかつあまりにも短い時は設定時間を長くする
                            if (moveInterpEndSec < (CameraInterpMinSec - DefaultCameraInterpTargetMotionSec))
                            {
                                CameraInterpTargetMotionSec = CameraInterpMinSec - moveInterpEndSec;
                            }
                        }
                        float displayInterpStartSec = 0.0f;
                        // A configured camera duration ends at the same point as the move plus the
                        // target. Example: move 0.2, target 0.55, duration 0.3 gives start 0.45.
                        // Otherwise the camera starts at 0 and takes the whole 0.75 s.
                        if (EventAction.CameraInterpSec >= 0.0f)
                        {
                            displayInterpSec = EventAction.CameraInterpSec;

                            displayInterpStartSec = moveInterpEndSec + CameraInterpTargetMotionSec - displayInterpSec;
                        }
                        else
                        {
                            displayInterpSec = moveInterpEndSec + CameraInterpTargetMotionSec;
                        }
                        // DelayCameraInterpSetup consumes this request in its lateUpdate. It
                        // passes the values to setupCameraInterpolation and then finishes itself.
                        this.DelayCameraInterp.request(this, EventAction, displayInterpStartSec, displayInterpSec, CameraInterpTargetMotionSec);


                        // PlayerOrder is used without a null check here. This branch runs only for
                        // a player, and the flag stops startEventActionTask from sending the
                        // request again.
                        if (!EventAction.IsDispWeapon)
                        {
                            this.PlayerOrder.setRequestPutWeaponAway(true);
                            this.IsRequestPutWeaponAway = true;
                        }
                    }
                }
            }
            else
            {
                // Without a start position the object is neither warped nor interpolated. It is
                // only attached to the root object when isSetRootObjectToParent asks for it.
                setRootObjectToParentIfNeeded();
            }
        }

        /// <summary>
        /// Starts the motion task through the base class and marks the state as PlayReady.
        /// startEventMotionTask later moves the state to Play.
        /// </summary>
        public void startEventMotion(bool isPreview = false)
        {
            startMotionTask();

            this.Process = ProcessType.PlayReady;
        }

        /// <summary>
        /// Places the object at StartPosition/StartAngle in the space of the root joint, or of the
        /// root object if there is no joint. The angle is converted from degrees. The local TRS
        /// matrix is multiplied by the root world matrix, so the local offset is applied first.
        /// Without a root object nothing changes.
        /// </summary>
        public void setCoordWithRootConstraint()
        {
            if (EventAction == null)
            {
                return;
            }
            
            if (EventAction.rootObject != null)
            {
                if (EventAction.rootJoint != null)
                {
                    var rootJointMat = EventAction.rootJoint.WorldMatrix;
                    var localMat = MathEx.makeMatrixTRS(EventAction.StartPosition,
                        quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(EventAction.StartAngle)),
                        vec3.One
                    );

                    var startMat = localMat * rootJointMat;

                    GameObject.Transform.Position = MathEx.getPosition(startMat);
                    GameObject.Transform.Rotation = MathEx.getRotation(startMat);
                }
                else
                {
                    var rootObjMat = EventAction.rootObject.Transform.WorldMatrix;
                    var localMat = MathEx.makeMatrixTRS(EventAction.StartPosition,
                        quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(EventAction.StartAngle)),
                        vec3.One
                    );
                    var startMat = localMat * rootObjMat;

                    GameObject.Transform.Position = MathEx.getPosition(startMat);
                    GameObject.Transform.Rotation = MathEx.getRotation(startMat);
                }
            }
        }

        /// <summary>
        /// Like setCoordWithRootConstraint, but the current world matrix of the motion's root joint
        /// is applied on top of the start matrix. If MotionManager cannot compute that matrix, the
        /// transform is left unchanged and a trace line is written.
        /// </summary>
        public void updateCoordAsChildOfRootObject()
        {
            if (EventAction == null)
            {
                return;
            }

            if (EventAction.rootObject != null)
            {
                mat4 rootMat;
                if (EventAction.rootJoint != null)
                {
                    rootMat = EventAction.rootJoint.WorldMatrix;
                }
                else
                {
                    rootMat = EventAction.rootObject.Transform.WorldMatrix;
                }
                mat4 localMat = MathEx.makeMatrixTRS(EventAction.StartPosition,
                    quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(EventAction.StartAngle)),
                    vec3.One
                );
                mat4 baseMat = localMat * rootMat;

                mat4 mat;
                if (MotionManager.calcWorldMatrix(HumanJoint.Hash.root, 0, out mat))
                {
                    mat4 resultMat = mat * baseMat;

                    GameObject.Transform.Position = MathEx.getPosition(resultMat);
                    GameObject.Transform.Rotation = MathEx.getRotation(resultMat);
                }
                else
                {
                    debug.traceLine(GameObject, $"{nameof(GameEventActionController)}.{nameof(updateCoordAsChildOfRootObject)}(): モーションの情報を取得できませんでした");
                }
            }
        }

        /// <summary>
        /// Tag handlers registered here are copied under the same lock by setupMotionTaskCore. A
        /// handler added later only affects motion tasks set up after it was added.
        /// </summary>
        public void addProcess(params Action<MotionDelegate.AddTagHandlerParam>[] handlers)
        {
            lock (this.ProcessList)
            {
                this.ProcessList.AddRange(handlers);
            }
        }

        /// <summary>
        /// Caches sibling components, any of which may be null. The save/restore helpers are bound
        /// before use, and the tag handlers are registered.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            MotionManager = GameObject.getComponent<MotionManager>();
            MovementController = GameObject.getComponent<MovementController>();
            this.HitController = GameObject.getComponent<HitController>();
            EquipManager = GameObject.getComponent<EquipManager>();
            LookAtController = GameObject.getComponent<LookAtController>();
            EnemyOrder = Util.getCharacterOrder<IEnemyOrder>(GameObject);
            EnemyStatus = Util.getCharacterStatus<IEnemyStatus>(GameObject);
            PlayerOrder = Util.getCharacterOrder<IPlayerOrder>(GameObject);
            PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameObject);
            PlCamera = GameObject.getComponent<PlayerCamera>();
            Commander = GameObject.getComponent<CommandUpdater>();
            Motion = GameObject.getComponent<via.motion.Motion>();
            this.Humanoid = GameObject.getComponent<Humanoid>();
            this.RigidBodyCharacterComponents = Util.getComponentsInGameObjectOrChildren<RigidBodyCharacter>(GameObject);
            this.SequenceController = GameObject.getComponent<SequenceController>();

            // Each helper binds to its component here. save and load later dereference that
            // component, and their callers guard on the component being present.
            this.MovementWork.setup(GameObject);
            this.EquipWork.setup(GameObject);
            this.LookAtWork.setup(GameObject);

            if (isControlPlayer)
            {
                DelayCameraInterp = GameObject.createComponent<DelayCameraInterpSetup>();
                DelayCameraInterp.Enabled = false;
            }

            // The core End handler is always registered first. The virtual setupProcess adds the
            // extra handlers and can be overridden.
            setupCoreProcess();
            setupProcess();
        }

        protected override void doStart()
        {
            base.doStart();

            if (this.MotionManager != null)
            {
                // Lets PosInterp interpolate along the motion. This happens only when a
                // MotionManager was found.
                PosInterp.prepareForInterpolatingWithMotion(this.MotionManager);
            }
        }

        /// <summary>
        /// Advances the per-state work, ends the action when the End handlers flag it, and checks
        /// for a user cancel in every state.
        /// </summary>
        public override void update()
        {
            switch (Process)
            {
                // The walking itself comes from updatePlayerCommand. This state only watches for
                // arrival within LerpStartRadius on the XZ plane.
                case ProcessType.MoveInterp:
                    {
                        /*
                         * 進行方向を補正しつつ移動
                         */
                        if (isInInterpStartDistanceForPlayer)
                        {
                            Process = ProcessType.MoveInterpEnd;
                        }
                    }
                    break;
                // Before Play, a warping event that is not root-constrained is warped again every
                // frame to keep the object pinned to the start coordinate. Root-constrained events
                // are held by RootConstHelper instead.
                case ProcessType.Setup:
                case ProcessType.MoveInterpEnd:
                case ProcessType.PlayReady:
                    {
                        if (!EventAction.IsRootConst && this.isUseStartPos && this.IsValidEventStartCoord && EventAction.IsStartWarp)
                        {
                            warpCoord();
                        }
                    }
                    break;
                case ProcessType.Play:
                    {
                        // Runs once: setting IsValidEventStartCoord to true stops the retry on
                        // later frames.
                        if (isUseStartPos && !IsValidEventStartCoord && EventAction.rootObject != null)
                        {
                            // setupで取得できなかったのでもう一回
                            IsValidEventStartCoord = true;
                            setActivateBecauseOfInvalidStartCoord(true);

                            // 座標を取得してから再計算
                            EventAction.calcStartPosRot(GameObject.Transform.Position, out var startPos, out var startRot);
                            
                            this.EventStartPos = startPos;
                            this.EventStartRot = startRot;
                                                        
                            // !!!!!!!イベント中に地形移動したい場合1Fずれる!!!!!!
                            warpCoord();
                        }

                        // At most one of the two interpolators advances per frame, PosInterp
                        // first. When it finishes, onInterpEnd turns root motion back on.
                        if (PosInterp.IsActive)
                        {
                            var isInterpEnd = PosInterp.update();
                            if (isInterpEnd)
                            {
                                this.onInterpEnd();
                            }
                        }
                        else if (this.PosInterpAfterStartEvent.isActive)
                        {
                            var isInterpEnd = this.PosInterpAfterStartEvent.update();
                            if (isInterpEnd)
                            {
                                this.onInterpEnd();
                            }
                        }

                        // Removed every Play frame. From now on the player walks only by the event
                        // motion.
                        if (isControlPlayer)
                        {
                            this.Commander.removeExternalUpdater(updatePlayerCommand);
                        }
                        if (this.IsInterpolationWithMoving && this.PlayerOrder != null)
                        {
                            PlayerOrder.setForbidTerrainMove(false);
                        }

                        // Example: a looping End (IsEventLoopEnd) or a continuing action goes to
                        // endContinueAction and ActionEnd, and the task stays alive. Only
                        // IsEventEnd without continuation reaches endCompleteAction and Stop.
                        if (this.IsEventEnd || this.IsEventLoopEnd)
                        {
                            if (this.isEndContinueAction)
                            {
                                endContinueAction(true);
                            }
                            else if (this.IsEventEnd)
                            {
                                endCompleteAction(true);
                            }
                        }
                    }
                    break;
                case ProcessType.ActionEnd:
                    {
                        /*
                         * Track設定の物が終わるまで何もしない
                         */
                    }
                    break;
            }

            // The cancel check runs in every state, but only for an object tagged Player, and only
            // while the track accepted a cancel on the previous lateUpdate.
            if (isCancelAccepted &&
                GameObject.Tag == "Player" &&
                this.Commander != null)
            {
                if (this.Commander.isRequested(PlayerCommandID.Cancel))
                {
                    EventAction.notifyUserCancel();

                    if (OnUserCancelHandler != null)
                    {
                        OnUserCancelHandler();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the track flags, then saves the final transform of this frame for
        /// setPosInterpOnMotionSetuped.
        /// </summary>
        public override void lateUpdate()
        {
            updateEventActionTrack();

            OldLocalPosition = GameObject.Transform.LocalPosition;
            OldLocalRotation = GameObject.Transform.LocalRotation;
            OldPosition = GameObject.Transform.Position;
            OldRotation = GameObject.Transform.Rotation;
        }

        public bool forceDrawDebugText { get; } = false;
        public void drawDebugText(ref int x, ref int y)
        { }

        #region private methods

        /// <summary>
        /// Requires EventAction.rootObject to be non-null whenever isSetRootObjectToParent is set.
        /// ParentJoint is assigned before Parent, and an empty name is used when there is no root
        /// joint.
        /// </summary>
        private void setRootObjectToParentIfNeeded()
        {
            if (EventAction.isSetRootObjectToParent)
            {
                var joint = EventAction.rootJoint;
                if (joint != null)
                {
                    GameObject.Transform.ParentJoint = joint.Name;
                }
                else
                {
                    GameObject.Transform.ParentJoint = "";
                }
                GameObject.Transform.Parent = EventAction.rootObject.Transform;
            }
        }

        /// <summary>
        /// Works on copies, so EventStartPos/Rot keep their root-relative form. The object is
        /// attached to the root before it is moved. MovementController.warp is preferred so that
        /// the controller's own state moves with the object.
        /// </summary>
        private void warpCoord()
        {
            var startPos = EventStartPos;
            var startRot = EventStartRot;

            calcWorldCoord(ref startPos, ref startRot);
            setRootObjectToParentIfNeeded();

            if (this.MovementController != null)
            {
                this.MovementController.warp(startPos, startRot);
            }
            else
            {
                GameObject.Transform.Position = startPos;
                GameObject.Transform.Rotation = startRot;
            }
        }

        /// <summary>
        /// Reads the EventStartPos/Rot fields, not the values passed in, and writes world values
        /// only when isSetRootObjectToParent is set. Otherwise the arguments are left as they are.
        /// So callers that pass Identity still get EventStartRot times the root rotation when
        /// parented.
        /// </summary>
        private void calcWorldCoord(ref vec3 startPos, ref Quaternion startRot)
        {
            if (EventAction.isSetRootObjectToParent)
            {
                Joint rootJoint = EventAction.rootJoint;
                if (rootJoint != null)
                {
                    startPos = MathEx.multiply(rootJoint.WorldMatrix, EventStartPos);
                    startRot = EventStartRot * rootJoint.Rotation;
                }
                else
                {
                    GameObject rootObject = EventAction.rootObject;
                    startPos = MathEx.multiply(rootObject.Transform.WorldMatrix, EventStartPos);
                    startRot = EventStartRot * rootObject.Transform.Rotation;
                }
            }
        }

        /// <summary>
        /// Picks one of four PosInterp setups. With a jack FSM, the MotionManager is passed so the
        /// interpolation follows the motion. With a root parent, setLocal is used because
        /// EventStartPos is in parent space.
        /// </summary>
        private void setPosInterp(vec3 startPos, Quaternion startRot, float lerpSec)
        {
            if (EventAction.motionJackFsm != null)
            {
                if (EventAction.isSetRootObjectToParent)
                {
                    PosInterp.setLocal(GameObject.Transform, startPos, startRot, this.MotionManager, lerpSec);
                }
                else
                {
                    PosInterp.set(GameObject.Transform, startPos, startRot, this.MotionManager, lerpSec);
                }
            }
            else
            {
                if (EventAction.isSetRootObjectToParent)
                {
                    PosInterp.setLocal(GameObject.Transform, startPos, startRot, lerpSec);
                }
                else
                {
                    PosInterp.set(GameObject.Transform, startPos, startRot, lerpSec);
                }
            }
        }

        private void dispEquipWeapon(bool sw)
        {
            if (this.EquipManager != null)
            {
                if (this.EquipManager.equipWeaponLeft != null)
                {
                    this.EquipManager.equipWeaponLeft.disp(sw);
                }
                if (this.EquipManager.equipWeaponRight != null)
                {
                    this.EquipManager.equipWeaponRight.disp(sw);
                }
            }
        }

        /// <summary>
        /// During Play, damage cancels the event only if the track accepts damage cancels. The
        /// object is then detached from a root parent it was attached to. In other states, damage
        /// goes through only when the event allows it. Returns true in those cases and false
        /// otherwise.
        /// </summary>
        protected override bool receiveDamage()
        {
            if (Process == ProcessType.Play)
            {
                if (isDamageCancelAccepted)
                {
                    EventAction.notifyDamageCancel();
                    if (OnDamageCancelHandler != null)
                    {
                        OnDamageCancelHandler();
                    }

                    if (EventAction.isSetRootObjectToParent)
                    {
                        this.GameObject.Transform.Parent = null;
                        this.GameObject.Transform.ParentJoint = "";
                    }

                    return true;
                }
            }
            else
            {
                if (EventAction.IsEnableDamage)
                {
                    EventAction.notifyDamageCancel();
                    debug.infoLine($"{nameof(GameEventActionController)}({Process})イベントアクション中のダメージを許可しました。");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// EventActionTrack取得
        /// </summary>
        void updateEventActionTrack()
        {
            // Sets the two cancel flags from each EventActionTrack on track index 0. If several
            // are visited, the last one wins. Without a SequenceController or a visited track, the
            // flags keep their previous values.
            if (this.SequenceController != null)
            {
                this.SequenceController.foreachTrackObj(0, EventActionTrack, (track) =>
                {
                    this.IsCancelAccepted = track.isCancelAccepted;
                    this.IsDamageCancelAccepted = track.isDamageCancelAccepted;
                });
            }
        }
        /// <summary>
        /// Finds the motion info for the camera from the configured start state on layer 0, or from
        /// the layer's current state if that fails. It returns without touching the camera when
        /// neither gives a state. PlCamera is used unchecked, and only the player path reaches this
        /// method.
        /// </summary>
        void setupCameraInterpolation(float interpStartSec, float interpSec, float motionSec, vec3 eventStartPos, Quaternion eventStartRot)
        {
            var jackFsm = EventAction.motionJackFsm;
            if (jackFsm == null)
            {
                return;
            }

            uint layerIndex = 0; // メインレイヤで固定

            bool useMotInfo = false;
            var motionName = EventAction.motionFsmStartState;
            if (!string.IsNullOrWhiteSpace(motionName) && jackFsm.getMotionInfoByFullName(layerIndex, motionName, MotionInfoForCamera))
            {
                useMotInfo = true;
            }

            if (!useMotInfo)
            {
                // ステートの指定がない、コアに設定されていない等はカレントステートから取得する
                motionName = jackFsm.getCurrentState(layerIndex);
                if (string.IsNullOrWhiteSpace(motionName))
                {
                    return;
                }
                if (!jackFsm.getMotionInfoByFullName(layerIndex, motionName, MotionInfoForCamera))
                {
                    return;
                }
            }

            // イベント設計ではMotionの1,2,4という値のフレームレートを利用しているので、60FPSベースの情報に変換する
            var layer = jackFsm.Layer[(int)layerIndex];
            // Converts seconds to 60 fps frames. Example: a target of 0.55 s becomes 33 frames.
            float motionFrame = motionSec * 60.0f;
            PlCamera.interpRotation(interpStartSec, interpSec, motionFrame, eventStartPos, eventStartRot, MotionInfoForCamera.BankID, jackFsm.TargetBankType, MotionInfoForCamera.MotionID, layer.JointMaskID, jackFsm);
        }

        /// <summary>
        /// Begins the event action. It binds the EventAction, disables AI or player control, saves
        /// and overrides movement, equipment and look-at state, and applies the VR settings.
        /// endEventActionTask undoes each step.
        /// </summary>
        protected override void startEventActionTask()
        {
            base.startEventActionTask();

            setup(currentTask.eventParam as GameEventAction.Param);

            debug.infoLine($"{GameObject.Name} GameEventActionController:イベントアクション開始 {EventAction.GameObject.Name}");


            // 思考のOFF
            if (this.EnemyOrder != null &&
                EventAction.isThinkOff)
            {
                // Paired with requestThinkOn in endEventActionTask, which runs for every enemy
                // whether or not thinking was turned off.
                this.EnemyOrder.requestThinkOff(this);
            }

            if (this.PlayerOrder != null)
            {
                this.PlayerOrder.switchPlayerOperatable(false, PlayerDefine.OperationLayer.Base);
                if (!EventAction.IsDispWeapon)
                {
                    if (!this.IsRequestPutWeaponAway)
                    {
                        this.PlayerOrder.setRequestPutWeaponAway(true);
                        this.IsRequestPutWeaponAway = true;
                    }
                }
            }


            // Humanoid OFF
            if (this.Humanoid != null)
            {
                // When the event's isHumanoidEnabled flag is set, Humanoid is disabled for the
                // event and re-enabled at its end.
                if (EventAction.isHumanoidEnabled)
                {
                    this.Humanoid.Enabled = false;
                }
            }

            // 移動補正のリクエスト
            if (this.MovementController != null)
            {
                // A second save here also covers events for which startInterp was not called.
                this.MovementWork.save();
                if (EventAction.isMovementAdjustOff)
                {
                    this.MovementController.isApplyGravityForEvent = false;
                    this.MovementController.IsAdjust = false;
                }
            }

            if (this.HitController != null && EventAction.PressPriority == GameEventAction.PressPriorityType.SpecialFix)
            {
                this.HitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press7_Fix);
            }

            // 武器の表示、制御を呼び出し
            if (this.EquipManager != null)
            {
                // Equipment is saved only when it will be restored. Both endCompleteAction and
                // endEventActionTask call load, and load only acts once per save.
                if (EventAction.IsEquipRestore)
                {
                    this.EquipWork.save();
                }

                if (EventAction.IsDispWeapon)
                {
                    dispEquipWeapon(true);
                }
                else
                {
                    // For a player, weapons are hidden only if no put-away is requested or done.
                    // Otherwise the put-away itself takes care of them.
                    if (!isControlPlayer || (!this.PlayerStatus.isRequestPutWeaponAway && !this.PlayerStatus.isPutWeaponAway))
                    {
                        dispEquipWeapon(false);
                    }
                }
            }

            if (this.LookAtController != null)
            {
                // load restores look-at state that an earlier event left saved, before the new
                // snapshot is taken.
                this.LookAtWork.load();
                this.LookAtWork.save();

                if (!EventAction.IsLookAtEnable)
                {
                    this.LookAtController.forbid = true;
                }
            }

            if (DelayCameraInterp != null)
            {
                DelayCameraInterp.Enabled = true;
            } 

            this.IsRootConstEnd = false;

            this.ParentBeforeEvent = this.GameObject.Transform.Parent;

            // With delayed display, setupActivate(true) activates the object with display forced
            // off. startEventMotionTask later calls setupActivate(false) to apply
            // EventAction.IsDisp.
            if (isDelayDisp()) setupActivate(true);
            else setupActivate(false);

            // In VR stereo mode, both camera flags are set for a player either way here.
            // endEventActionTask clears each one only when the event's setting had enabled it.
            if (VrManager.IsStereoModeWithInstanceCheck)
            {
                if (EventAction.VrSettingParam.PlayerMotionDisable)
                {
                    GameManager.Instance.setInteractPauseFlag(true);
                }

                if (isControlPlayer)
                {
                    if (EventAction.VrSettingParam.CameraRotInterpEnable)
                    {
                        VrManager.Instance.CameraInterpolationEnable = true;
                    }
                    else
                    {
                        VrManager.Instance.CameraInterpolationEnable = false;
                    }
                    if (EventAction.VrSettingParam.RotationResetDisable)
                    {
                        VrManager.Instance.IsResetRotationDisable = true;
                    }
                    else
                    {
                        VrManager.Instance.IsResetRotationDisable = false;
                    }
                }
            }

            // Setup is the first active state. In it, update and RootConstHelper can already warp
            // the object to the start coordinate.
            this.Process = ProcessType.Setup;
        }

        protected override void endEventActionTask()
        {
            base.endEventActionTask();

            // If the controller or its event action is no longer valid, no state is restored.
            if (!Valid || !EventAction.Valid)
            {
                return;
            }

            // An action that was not ended through endCompleteAction is reported as a failure
            // here. A completed one is already in Stop, so it is not reported twice.
            if (Process != ProcessType.Stop)
            {
                this.notifyEventEnd(false);
            }

            this.IsPreview = false;
            setupActivate(false);

            IsValidEventStartCoord = false;
            this.PosInterpAfterStartEvent.clear();
            this.PosInterpForRootConst.clear();
            this.PosInterp.clear();

            // Turns off the root constraint helper, if one was ever created, so it stops moving
            // the object after the event.
            if (this.ConstHelper != null)
            {
                this.ConstHelper.finish();
            }

            switch (EventAction.ParentAfterEvent)
            {
                case GameEventAction.ParentSettingAfterEvent.RestoreBeforeEvent:
                    this.GameObject.Transform.Parent = this.ParentBeforeEvent;
                    break;
                case GameEventAction.ParentSettingAfterEvent.Clear:
                    this.GameObject.Transform.Parent = null;
                    break;
                case GameEventAction.ParentSettingAfterEvent.NoChange:
                    break;
            }
            this.ParentBeforeEvent = null;

            // 思考のON
            if (this.EnemyOrder != null)
            {
                this.EnemyOrder.requestThinkOn(this);
            }

            // 操作可能に戻す
            if (PlayerOrder != null)
            {
                PlayerOrder.switchPlayerOperatable(true, PlayerDefine.OperationLayer.Base);
                this.PlayerOrder.setForbidTerrainMove(false);
                this.PlayerOrder.setRequestPutWeaponAway(false);
                this.IsRequestPutWeaponAway = false;
                this.PlayerOrder.setForceDisableTouch(false);
            }
            if (isControlPlayer)
            {
                this.Commander.removeExternalUpdater(updatePlayerCommand);
            }

            if (this.Humanoid != null)
            {
                if (EventAction.isHumanoidEnabled)
                {
                    this.Humanoid.Enabled = true;
                }
            }

            // 移動補正のリクエスト
            if (MovementController != null)
            {
                MovementWork.load();
            }
            else
            {
                var motion = this.GameObject.getComponent<via.motion.Motion>();
                if (motion != null)
                {
                    if (motion.RootApplyEvent != null)
                    {
                        motion.RootApplyEvent -= ignoreRootMotion;
                    }
                }
            }

            if (HitController != null)
            {
                this.HitController.clrExtraPressPriority();
            }

            // 武器の表示、制御を解除
            if (this.EquipManager != null && EventAction.IsEquipRestore)
            {
                this.EquipWork.load();
            }

            // Weapons hidden at event start are shown again, whatever the restore setting.
            if (!EventAction.IsDispWeapon)
            {
                dispEquipWeapon(true);
            }

            this.LookAtWork.load();

            // The object is deactivated after the event. For weapons and items, the child
            // interaction is also disabled so it cannot be triggered while deactivated.
            if (EventAction.IsEndDispOff)
            {
                Util.setActive(GameObject, false);

                //weaponとかitemの場合は配置アイテム押下無効
                //　配置アイテム側に後述処理もあるので二重に呼ぶことになるけど
                //　collisionベースなので復活後も必ずしも配置アイテム側が呼ばれるとは限らない
                if (GameObject.getComponent<Weapon>() != null || GameObject.getComponent<Item>() != null)
                {
                    var interact = Util.getComponentInChildren<InteractObjectBase>(GameObject);
                    if (interact != null)
                    {
                        interact.IsEnable = false;
                    }
                }
            }
            else
            {
                if (MovementController != null)
                {
                    this.MovementController.IsAdjust = true;
                }
            }

            if (DelayCameraInterp != null)
            {
                DelayCameraInterp.finish();
            }

            if (VrManager.IsStereoModeWithInstanceCheck)
            {
                if (EventAction.VrSettingParam.PlayerMotionDisable)
                {
                    GameManager.Instance.setInteractPauseFlag(false);
                }

                if (isControlPlayer)
                {
                    if (EventAction.VrSettingParam.CameraRotInterpEnable)
                    {
                        VrManager.Instance.CameraInterpolationEnable = false;
                    }
                    if (EventAction.VrSettingParam.RotationResetDisable)
                    {
                        VrManager.Instance.IsResetRotationDisable = false;
                    }
                }
            }

            this.Process = ProcessType.Stop;
        }

        /// <summary>
        /// Starts the motion-driven part of the event and moves the state to Play. It decides
        /// whether root motion moves the object directly, or is muted until the motion-driven
        /// interpolation to EventStartPos/Rot is done.
        /// </summary>
        protected override void startEventMotionTask(MotionManager.TaskChangeArg arg)
        {
            base.startEventMotionTask(arg);

            this.IsEventEnd = false;
            this.IsEventLoopEnd = false;

            // Root interpolation on layer 0 is zeroed so the new motion does not blend the root
            // from the previous pose.
            this.MotionManager.InterpolationJointGroup.setInterpolation(InterpolationJointGroup.Preset.Layer0_Root, 0.0f, 0.0f);
            // In preview, with no start position, or after a warp, the object is already placed,
            // so root motion is applied normally.
            if (IsPreview || !isUseStartPos || EventAction.IsStartWarp)
            {
                if (MovementController != null)
                {
                    MovementController.RootTransScaleZeroForEvent = false;
                    MovementController.RootRotationScaleZeroForEvent = false;
                }
            }
            else
            {
                var motion = this.GameObject.getComponent<via.motion.Motion>();
                if (MovementController != null)
                {
                    MovementController.RootTransScaleZeroForEvent = true;
                    MovementController.RootRotationScaleZeroForEvent = true;
                }
                else if (motion != null)
                {
                    // Without a MovementController, root motion is routed to the empty
                    // ignoreRootMotion handler until onInterpEnd or endEventActionTask removes it.
                    motion.RootApplyEvent += ignoreRootMotion;
                }

                // Without a jack FSM or Motion component, the interpolation starts now over
                // InterpolationSec (or LerpSec, 0.3 s, if that is negative). A delayed
                // interpolation cannot work this way and is reported as an error.
                if (EventAction.motionJackFsm == null || motion == null)
                {
                    float setMotionOfsSec = LerpSec;
                    if (EventAction.InterpolationSec >= 0.0f) setMotionOfsSec = EventAction.InterpolationSec;

                    setPosInterp(EventStartPos, EventStartRot, setMotionOfsSec);
                    if (EventAction.isInterpDelay)
                    {
                        debug.errorLine(GameObject, "イベント用モーションのないイベント対象に対するInterpStartSec設定は無効です");
                    }
                }
                else
                {
                    // モーションが決まるまで遅らせる
                    motion.synchronizedAddTransitionEvent(setPosInterpOnMotionSetuped);
                }
            }

            setRootObjectToParentIfNeeded();

            // Turns program movement back on after startInterp turned it off for the warp.
            this.PlayerOrder?.setForceDisableProgramMovement(false);

            if (isDelayDisp())
            {
                setupActivate(false);
            }

            this.Process = ProcessType.Play;
        }

        /// <summary>
        /// Builds the delegate from a snapshot of the registered tag handlers. It binds the task to
        /// the event object's jack FSM and motion parameters, and jumps each layer that has the
        /// configured start state to it when the task starts.
        /// </summary>
        protected override void setupMotionTaskCore(MotionManager.TaskSetting task)
        {
            MotionDelegate newDelegate = new MotionDelegate();
            lock (ProcessList)
            {
                newDelegate.addDelegates(ProcessList.ToArray());
            }

            task.Owner = EventAction.GameObject;
            task.Delegate = newDelegate;
            task.setJackFsm(EventAction.motionJackFsm, true);

            var param = EventAction.motionParam;
            task.setJackMotionParam(param);

            task.TaskStarted += (arg) =>
            {
                this.MotionManager.InterpolationJointGroup.setInterpolation(InterpolationJointGroup.Preset.Layer0_NullOffset, 0f, 0.0f);

                if (!String.IsNullOrEmpty(EventAction.motionFsmStartState))
                {
                    var info = new SetStateInfo()
                    {
                        Name = EventAction.motionFsmStartState,
                        CoreID = 0u,
                        Immediate = false,
                        ForceExecute = true,
                        PassSelect = true
                    };

                    var motionParam = arg.JumpMotionParam;
                    // The start state is set on every layer of the jack FSM that has it, using the
                    // jump parameters' start frame and interpolation settings.
                    for (uint core_id = 0u; core_id < arg.MotionJackFsm.Layer.Count; core_id++)
                    {
                        info.CoreID = core_id;
                        if (arg.MotionJackFsm.hasState(info.Name, info.CoreID))
                        {
                            arg.MotionJackFsm.setCurrentState(info, motionParam.StartFrame, motionParam.InterpFrame, motionParam.InterpMode, motionParam.InterpCurve);
                        }
                    }
                }
            };

            task.NextTaskSetuped += (arg) =>
            {
            };
        }

        private void setupCoreProcess()
        {
            addProcess(this.processEventEnd);
        }

        /// <summary>
        /// Registers the extra tag handlers beyond the core End handler. Derived classes can
        /// override it.
        /// </summary>
        protected virtual void setupProcess()
        {
            addProcess(this.processWaitPlayerDriving);
            addProcess(this.processGarageCarExplosion);
        }

        /// <summary>
        /// Any action still in progress is ended as a failure before EventAction is replaced.
        /// </summary>
        private void setup(GameEventAction.Param param)
        {
            endContinueAction(false);

            this.EventAction = param.eventAction;
        }

        /// <summary>
        /// Stops an action that continues or loops without ending the task. Interpolators are
        /// cleared and listeners are told of the end. A second call in ActionEnd or Stop does
        /// nothing.
        /// </summary>
        private void endContinueAction(bool result)
        {
            if (this.Process == ProcessType.Stop ||
                this.Process == ProcessType.ActionEnd)
            {
                return;
            }

            this.PosInterpAfterStartEvent.clear();
            this.PosInterpForRootConst.clear();
            this.PosInterp.clear();

            notifyEventEnd(result);

            this.Process = ProcessType.ActionEnd;
        }

        /// <summary>
        /// Ends the task itself, restores saved equipment, notifies listeners and moves to Stop. A
        /// second call after Stop does nothing.
        /// </summary>
        private void endCompleteAction(bool result)
        {
            if (this.Process == ProcessType.Stop)
            {
                return;
            }

            endTaskByOwn();

            if (this.EquipManager != null)
            {
                if (EventAction.IsEquipRestore)
                {
                    this.EquipWork.load();
                }
            }

            notifyEventEnd(result);
            this.Process = ProcessType.Stop;
        }

        /// <summary>
        /// Success maps to 0 and failure to 1. EndHandler is then replaced with a no-op, which
        /// drops all subscribers, so each subscriber is called at most once.
        /// </summary>
        private void notifyEventEnd(bool result)
        {
            notify(result ? 0 : 1);

            EndHandler(this.GameObject, result);
            EndHandler = (param0, param1) => { };
        }

        /// <summary>
        /// Called from RootConstHelper. It stops once the root object's event is inactive. Until
        /// then it runs PosInterpForRootConst, or pins the object to the root-relative start
        /// coordinate when no interpolation is active.
        /// </summary>
        private void updateRootConstraint()
        {
            if (!EventAction.IsRootConst)
            {
                return;
            }
            if (IsRootConstEnd)
            {
                return;
            }
            if (!isRootObjectEventActive)
            {
                IsRootConstEnd = true;
                return;
            }
            if (EventAction.isStartPosTypeLine)
            {
                debug.errorLine("IsRootConst の場合、StartPosType = Line は無効です。Pointにして下さい");
            }

            if (PosInterpForRootConst.isActive)
            {
                var isInterryptEnd = PosInterpForRootConst.update();
                if (isInterryptEnd)
                {
                    PosInterpForRootConst.clear();
                }
            }
            else
            {
                setCoordWithRootConstraint();
            }
        }

        /// <summary>
        /// Estimates how long the player needs to walk to the start point. The 3D distance minus
        /// LerpStartRadius is used with an acceleration phase of (1 - moveSpeedRate) *
        /// moveAccelSec. Example: rate 0.5, accel 0.4, speed 2, distance 1.0: minSpeedTime 0.2,
        /// delta 0.075, result (1.0 - 0.075) / 2 + 0.2 = 0.6625 s.
        /// </summary>
        private float estimateMoveInterpSec()
        {
            Quaternion worldRot = Quaternion.Identity;
            vec3 worldPos = EventStartPos;
            calcWorldCoord(ref worldPos, ref worldRot);

            vec3 diffPos = worldPos - GameObject.Transform.Position;
            float dstDistance = MathEx.length(diffPos) - LerpStartRadius;
            
            float moveSpeedRate = this.PlayerStatus.moveSpeedRate;
            float angle = MathEx.xzAngleRad(diffPos);
            float moveSpeed = this.PlayerStatus.getOriginalMoveSpeed(angle, this.TargetStickForceOnInterp);
            float moveAccelSec = this.PlayerStatus.moveAccelSec;
            float minSpeed = moveSpeed;


            float minSpeedTime = (1.0f - moveSpeedRate) * moveAccelSec;

            float delta = minSpeedTime * moveSpeedRate * (1 + moveSpeedRate) / 2;

            // Short distances are solved with the square-root branch. Example: rate 0.5, accel
            // 0.4, speed 2, distance 0.05 < 0.075: b2ac = 0.2 + 0.02 = 0.22, result -0.2 + 0.469 =
            // about 0.269 s.
            if (delta > dstDistance)
            {
                float b2ac = moveSpeedRate * moveAccelSec + 2.0f * dstDistance * moveAccelSec / minSpeed;

                return -moveSpeedRate * moveAccelSec + math.sqrt(b2ac);
            }
            else
            {
                return (dstDistance - delta) / minSpeed + minSpeedTime;
            }
        }

        /// <summary>
        /// Runs as a CommandUpdater external updater. While walking and outside the start radius,
        /// it requests Walk toward the start point relative to the camera yaw. Example: target at
        /// 90 degrees and camera yaw 30 degrees gives a stick angle of 60 degrees, computed in
        /// degrees.
        /// </summary>
        private void updatePlayerCommand(CommandUpdater updater)
        {
            if (this.IsInterpolationWithMoving && !isInInterpStartDistanceForPlayer)
            {
                Quaternion worldRot = Quaternion.Identity;
                vec3 worldPos = this.EventStartPos;
                calcWorldCoord(ref worldPos, ref worldRot);

                float angle = MathEx.xzAngleDeg(worldPos - GameObject.Transform.Position);
                
                float cameraAngle = 0.0f;
                var cameraComponent = this.PlCamera.camera;
                if (cameraComponent != null)
                {
                    cameraAngle = math.rad2deg(quaternion.eulerAngle(this.PlayerStatus.cameraRotationForMovement, math.RotationOrder.XZY).y);
                }

                float stickOngleRad = MathEx.normalizeDeg(angle - cameraAngle);

                TimerLerpStickForceOnInterp.update();
                // timerRatio goes from 0 to 1 over SecLerpStickForceOnInterp, ramping the force
                // from its start value to its target.
                float stickForce = math.lerp(StickForceOnStartInterp, TargetStickForceOnInterp, TimerLerpStickForceOnInterp.timerRatio);

                updater.request(CommonID.Walk, stickForce, stickOngleRad, 0.0f);
            }
        }

        /// <summary>
        /// Empty handler that startEventMotionTask adds to Motion.RootApplyEvent for objects
        /// without a MovementController. While added, it receives the root position and rotation
        /// and does nothing with them.
        /// </summary>
        private void ignoreRootMotion(via.vec3 pos, via.Quaternion rot) { }

        /// <summary>
        /// true activates the object with display forced off. false activates it with display
        /// following EventAction.IsDisp.
        /// </summary>
        private void setupActivate(bool isForceHide = false)
        {
            if (isForceHide)
            {
                Util.setActive(GameObject, true, false);
            }
            else
            {
                Util.setActive(GameObject, true, EventAction.IsDisp);
            }
        }

        /// <summary>
        /// Hides or shows only the object's own drawing and enables or disables its
        /// RequestSetCollider, without deactivating it.
        /// </summary>
        private void setActivateBecauseOfInvalidStartCoord(bool isActive)
        {
            this.GameObject.DrawSelf = isActive;

            var setCollider = GameObject.getComponent<RequestSetCollider>();
            if (setCollider != null)
            {
                setCollider.Enabled = isActive;
            }
        }

        /// <summary>
        /// Transition callback that acts only on layer 0 when the motion has been set up. It starts
        /// the right interpolator from the start timing, interpolation times and root-constraint
        /// settings, then unsubscribes. Motion is used unchecked, because it is subscribed only
        /// when a Motion component exists.
        /// </summary>
        private void setPosInterpOnMotionSetuped(uint layer, TransitionState state)
        {
            if (layer != 0)
            {
                return;
            }

            if (state != TransitionState.EventTimingOfMotionSetuped)
            {
                return;
            }

            // A negative configured time means LerpSec, 0.3 s.
            float setMotionOfsSec = LerpSec;
            if (EventAction.InterpolationSec >= 0.0f) setMotionOfsSec = EventAction.InterpolationSec;
            float setRotOfsSec = LerpSec;
            if (EventAction.InterpRotationSec >= 0.0f) setRotOfsSec = EventAction.InterpRotationSec;

            if (EventAction.isInterpDelay)
            {
                if (EventAction.IsRootConst)
                {
                    this.PosInterpForRootConst.set(
                        GameObject.Transform,
                        EventAction,
                        this.MotionManager,
                        EventAction.InterpStartSec,
                        EventAction.isInterpDelayPosOnly,
                        setMotionOfsSec,
                        setRotOfsSec);

                    // The root-constrained interpolator sets the world transform itself, so root
                    // motion is turned back on at once.
                    this.onInterpEnd();
                }
                else
                {
                    this.PosInterpAfterStartEvent.set(
                        GameObject.Transform,
                        EventStartPos,
                        EventStartRot,
                        this.MotionManager,
                        EventAction.InterpStartSec,
                        EventAction.isInterpDelayPosOnly,
                        setMotionOfsSec,
                        setRotOfsSec);

                    // Updated once right away so the first frame already has the blended pose.
                    var isInterpEnd = this.PosInterpAfterStartEvent.update();
                    if (isInterpEnd)
                    {
                        this.onInterpEnd();
                    }
                }
            }
            else
            {
                if (EventAction.IsRootConst)
                {
                    this.PosInterpForRootConst.set(GameObject.Transform, EventAction, this.MotionManager, 0.0f, false, setMotionOfsSec, setRotOfsSec);
                    this.onInterpEnd();
                }
                else
                {
                    if (isControlPlayer)
                    {
                        // A player's transform is reset to the previous frame's pose before the
                        // interpolation records its starting point. The world pose is used when
                        // parented to the root and the local pose otherwise.
                        if (EventAction.isSetRootObjectToParent)
                        {
                            GameObject.Transform.Position = OldPosition;
                            GameObject.Transform.Rotation = OldRotation;
                        }
                        else
                        {
                            GameObject.Transform.LocalPosition = OldLocalPosition;
                            GameObject.Transform.LocalRotation = OldLocalRotation;
                        }
                    }

                    setPosInterp(EventStartPos, EventStartRot, setMotionOfsSec);
                    var isInterpEnd = PosInterp.update();
                    if (isInterpEnd)
                    {
                        this.onInterpEnd();
                    }
                }
            }

            var motion = this.GameObject.getComponent<via.motion.Motion>();
            motion.synchronizedRemoveTransitionEvent(setPosInterpOnMotionSetuped);
        }

        /// <summary>
        /// Turns root motion back on: clears the zero-scale flags, or removes the empty root
        /// handler.
        /// </summary>
        private void onInterpEnd()
        {
            if (MovementController != null)
            {
                MovementController.RootTransScaleZeroForEvent = false;
                MovementController.RootRotationScaleZeroForEvent = false;
            }
            else
            {
                var motion = this.GameObject.getComponent<via.motion.Motion>();
                if (motion != null)
                {
                    if (motion.RootApplyEvent != null)
                    {
                        motion.RootApplyEvent -= ignoreRootMotion;
                    }
                }
            }
        }

        #region 定数

        /// <summary>
        /// Compared squared (0.01) on the XZ plane in isInInterpStartDistanceForPlayer and
        /// subtracted from the walk distance in estimateMoveInterpSec.
        /// </summary>
        readonly static float LerpStartRadius = 0.1f;
        readonly static float CameraInterpMinSec = 0.75f;

        readonly static float LerpSec = 0.3f;
        /// <summary>
        /// Evaluates to 0.37, since LerpSec is 0.3.
        /// </summary>
        readonly static float DefaultCameraInterpTargetMotionSec = math.max(0.37f, LerpSec);

        readonly static uint RemoveParasite = str.makeHash("RemoveParasite");
        readonly static uint DriveCarInGarage = str.makeHash("DriveCarInGarage");
        readonly static uint LastBossCheckFootWork = MotionDelegate.makeHash("LastBossCheckFootWork");
        readonly static uint LastBossCheckGetAlbert = MotionDelegate.makeHash("LastBossCheckGetAlbert");
        readonly static uint LastBossFinishCheckEnd = MotionDelegate.makeHash("LastBossFinishCheckEnd");


        readonly static uint bGetAlbertEnd = MotionDelegate.makeHash("bGetAlbertEnd");
        readonly static uint bFootWorkEnd = MotionDelegate.makeHash("bFootWorkEnd");

        /// <summary>
        /// Order of a normal run: Setup, MoveInterp (only while a player walks), MoveInterpEnd,
        /// PlayReady, Play, then ActionEnd for continuing actions or Stop.
        /// </summary>
        enum ProcessType
        {
            Stop,
            Setup,
            MoveInterp,
            MoveInterpEnd,
            PlayReady,
            Play,
            ActionEnd,
        }

        class MotionHash
        {
            /// <summary>
            /// Hash of the End tag handled by processEventEnd.
            /// </summary>
            public readonly static uint End = MotionDelegate.makeHash("End");
        }

        #endregion

        #region 処理クラス

        /// <summary>
        /// Snapshot helper. save always records and marks saved. load restores only when a snapshot
        /// is pending and then clears the mark, so repeated loads restore once.
        /// </summary>
        private abstract class Temp
        {
            protected GameObject Target;

            public bool isSaved { get; private set; } = false;
            public void setup(GameObject target)
            {
                this.Target = target;
                doSetup();
            }

            protected abstract void doSave();
            protected abstract void doLoad();

            public void save()
            {
                doSave();
                this.isSaved = true;
            }
            public void load()
            {
                if (this.isSaved)
                {
                    doLoad();
                    this.isSaved = false;
                }
            }

            protected virtual void doSetup()
            {
            }
        }

        /// <summary>
        /// Saves and restores only the look-at forbid flag.
        /// </summary>
        private class TempLookAt : Temp
        {
            LookAtController LookAt;

            bool Forbid;

            protected override void doSetup()
            {
                base.doSetup();
                this.LookAt = Target.getComponent<LookAtController>();
            }

            protected override void doSave()
            {
                this.Forbid = this.LookAt.forbid;
            }

            protected override void doLoad()
            {
                this.LookAt.forbid = this.Forbid;
            }
        }

        /// <summary>
        /// Saves and restores the five movement flags changed for events. Restoring also sets
        /// IsEventEnd on the controller.
        /// </summary>
        private class TempMovement : Temp
        {
            MovementController Movement;

            bool RootTransScaleZero;
            bool RootRotationScaleZero;
            bool IsUseGravity;
            bool IsAdjust;
            bool IsUpdateRotation;

            protected override void doSetup()
            {
                base.doSetup();
                this.Movement = Target.getComponent<MovementController>();
            }

            protected override void doSave()
            {
                this.RootTransScaleZero = this.Movement.RootTransScaleZeroForEvent;
                this.RootRotationScaleZero = this.Movement.RootRotationScaleZeroForEvent;
                this.IsUseGravity = this.Movement.isApplyGravityForEvent;
                this.IsAdjust = this.Movement.IsAdjust;
                this.IsUpdateRotation = this.Movement.IsUpdateRotation;
            }

            protected override void doLoad()
            {
                this.Movement.RootTransScaleZeroForEvent = this.RootTransScaleZero;
                this.Movement.RootRotationScaleZeroForEvent = this.RootRotationScaleZero;
                this.Movement.isApplyGravityForEvent = this.IsUseGravity;
                this.Movement.IsAdjust = this.IsAdjust;
                this.Movement.IsUpdateRotation = this.IsUpdateRotation;
                this.Movement.IsEventEnd = true;
            }
        }

        private class TempEquip : Temp
        {
            EquipManager Equip;

            WeaponID EquipWeaponIdRight;
            WeaponID EquipWeaponIdLeft;

            protected override void doSetup()
            {
                base.doSetup();
                this.Equip = Target.getComponent<EquipManager>();
            }

            protected override void doSave()
            {
                this.EquipWeaponIdRight = this.Equip.equipWeaponIdRight;
                this.EquipWeaponIdLeft = this.Equip.equipWeaponIdLeft;
            }

            /// <summary>
            /// A weapon is re-equipped only when the hand's weapon ID changed since the save.
            /// </summary>
            protected override void doLoad()
            {
                if (this.Equip.equipWeaponIdRight != this.EquipWeaponIdRight)
                {
                    this.Equip.equipWeapon(this.EquipWeaponIdRight, CharacterDefine.Hand.Right);
                }
                if (this.Equip.equipWeaponIdLeft != this.EquipWeaponIdLeft)
                {
                    this.Equip.equipWeapon(this.EquipWeaponIdLeft, CharacterDefine.Hand.Left);
                }
            }
        }

        /// <summary>
        /// Interpolation in local space that starts at InterpStartSec into the motion. Each frame
        /// the root motion offset is applied once from the original local pose and once from the
        /// event start pose, and the two results are blended by motion progress.
        /// </summary>
        class InterpolationAfterStartEvent
        {
            Transform Trans;

            vec3 EventStartPos = vec3.Zero;
            Quaternion EventStartRot = Quaternion.Identity;

            vec3 StartPos = vec3.Zero;
            Quaternion StartRot = Quaternion.Identity;

            MotionManager MotManager;

            float InterpStartFrame;
            float InterpFrame;
            float InterpRotFrame;

            bool IsDelayPosOnly;

            public bool isActive { get; private set; }

            public void set(Transform trans, vec3 startPos, Quaternion startRot, MotionManager motManager, float interpStartSec, bool isDelayPosOnly, float interpSec, float interpRotSec)
            {
                this.Trans = trans;
                this.EventStartPos = startPos;
                this.EventStartRot = startRot;

                this.MotManager = motManager;
                // Seconds become 60 fps frames. Example: start 0.5 s is frame 30, and 0.3 s is 18
                // frames.
                this.InterpStartFrame = interpStartSec * 60.0f;
                this.InterpFrame = interpSec * 60.0f;
                this.InterpRotFrame = interpRotSec * 60.0f;
                this.IsDelayPosOnly = isDelayPosOnly;

                StartPos = Trans.LocalPosition;
                StartRot = Trans.LocalRotation;

                this.isActive = true;
            }

            /// <summary>
            /// The position rate is (frame - start) / length, clamped to 0..1. Example: frame 39
            /// with start 30 and length 18 gives 0.5. With zero length the rate jumps from 0 to 1
            /// at the start frame. Returns true once the position rate reaches 1.
            /// </summary>
            public bool update()
            {
                float motionRateOfs = 0.0f;
                if (InterpFrame <= 0.0f)
                {
                    if (MotManager.getMotionFrame(0) >= InterpStartFrame)
                    {
                        motionRateOfs = 1.0f;
                    }
                }
                else
                {
                    motionRateOfs = (MotManager.getMotionFrame(0) - InterpStartFrame) / InterpFrame;
                }
                motionRateOfs = MathEx.clamp01(motionRateOfs);

                float motionRateOfsRot = motionRateOfs;
                // With position-only delay, the rotation rate ramps from frame 0 over
                // InterpRotFrame, independent of InterpStartSec.
                if (IsDelayPosOnly)
                {
                    motionRateOfsRot = MotManager.getMotionFrame(0) / InterpRotFrame;
                    motionRateOfsRot = MathEx.clamp01(motionRateOfsRot);
                }

                float motionFrame = MotManager.getMotionFrame(0);
                if (motionRateOfs >= 1.0f && motionRateOfsRot >= 1.0f)
                {
                    this.isActive = false;
                    // 非アクティブ時の初回はmotionRateOfsを計算する必要がでてくる。

                    // 遅延再生終了直後を指してしまうと後フレームでのジャンプが発生しやすくなるので、
                    // 1フレーム以上前にしておく
                    motionFrame -= via.Application.DeltaTime;
                }


                vec3 motionDeltaPos;
                Quaternion motionDeltaRot;
                if (!MotManager.calcWorldPosRot(HumanJoint.Hash.root, 0, motionFrame, out motionDeltaPos, out motionDeltaRot))
                {
                    debug.errorLine(Trans.GameObject, "イベント開始後からの補間に失敗！");
                }

                // rootPos1/rootRot1 follow the motion from where the object stood.
                // rootPos2/rootRot2 follow it from the event start coordinate.
                var rootPos1 = StartPos + MathEx.multiplyNormal(StartRot, motionDeltaPos);
                Quaternion rootRot1 = motionDeltaRot * StartRot;


                var rootPos2 = EventStartPos + MathEx.multiplyNormal(EventStartRot, motionDeltaPos);
                Quaternion rootRot2 = motionDeltaRot * EventStartRot;

                Trans.LocalPosition = vector.lerp(rootPos1, rootPos2, motionRateOfs);
                Trans.LocalRotation = quaternion.lerp(rootRot1, rootRot2, motionRateOfsRot);

                if (motionRateOfs >= 1.0f)
                {
                    this.isActive = false;
                }

                return !this.isActive;
            }

            public void clear()
            {
                Trans = null;
                MotManager = null;
                isActive = false;
            }
        }

        /// <summary>
        /// World-space interpolation for root-constrained events. Its target is recomputed each
        /// frame from the root's current matrix, so it follows a moving root. At completion it
        /// snaps to the target.
        /// </summary>
        class InterpolationForRootConst
        {
            Transform Trans;

            GameEventAction EventAction;

            vec3 StartPos = vec3.Zero;
            Quaternion StartRot = Quaternion.Identity;

            MotionManager MotManager;

            float InterpStartFrame;
            float InterpFrame;
            float InterpRotFrame;

            bool IsDelayPosOnly;

            public bool isActive { get; private set; }

            public void set(Transform trans, GameEventAction eventAction, MotionManager motManager, float interpStartSec, bool isDelayPosOnly, float interpSec, float interpRotSec)
            {
                this.Trans = trans;

                this.EventAction = eventAction;

                this.MotManager = motManager;
                this.InterpStartFrame = interpStartSec * 60.0f;
                this.InterpFrame = interpSec * 60.0f;
                this.InterpRotFrame = interpRotSec * 60.0f;
                this.IsDelayPosOnly = isDelayPosOnly;

                StartPos = Trans.Position;
                StartRot = Trans.Rotation;

                this.isActive = true;
            }

            public bool update()
            {
                // Without a root object it does nothing and stays active, so updateRootConstraint
                // keeps calling it.
                if (EventAction.rootObject == null)
                {
                    return false;
                }

                float motionRateOfs = 0.0f;
                if (InterpFrame <= 0.0f)
                {
                    if (MotManager.getMotionFrame(0) >= InterpStartFrame)
                    {
                        motionRateOfs = 1.0f;
                    }
                }
                else
                {
                    motionRateOfs = (MotManager.getMotionFrame(0) - InterpStartFrame) / InterpFrame;
                }
                motionRateOfs = MathEx.clamp01(motionRateOfs);

                float motionRateOfsRot = motionRateOfs;

                //接地して回転しないモーションを投げてくれないと問題が出そう
                if (IsDelayPosOnly)
                {
                    motionRateOfsRot = MotManager.getMotionFrame(0) / InterpRotFrame;
                    motionRateOfsRot = MathEx.clamp01(motionRateOfsRot);
                }

                mat4 rootMat;
                if (EventAction.rootJoint != null)
                {
                    rootMat = EventAction.rootJoint.WorldMatrix;
                }
                else
                {
                    rootMat = EventAction.rootObject.Transform.WorldMatrix;
                }

                var localMat = MathEx.makeMatrixTRS(EventAction.StartPosition,
                    quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(EventAction.StartAngle)),
                    vec3.One
                );
                var startMat = localMat * rootMat;

                var rootPos2 = MathEx.getPosition(startMat);
                var rootRot2 = MathEx.getRotation(startMat);

                if (motionRateOfs >= 1.0f && motionRateOfsRot >= 1.0f)
                {
                    this.isActive = false;
                    Trans.Position = rootPos2;
                    Trans.Rotation = rootRot2;
                }
                else
                {
                    float motionFrame = MotManager.getMotionFrame(0);
                    if (!MotManager.calcWorldPosRot(HumanJoint.Hash.root, 0, motionFrame, out vec3 motionDeltaPos, out Quaternion motionDeltaRot))
                    {
                        debug.errorLine(Trans.GameObject, "イベント開始後からの補間に失敗！");
                    }

                    var rootPos1 = StartPos + MathEx.multiplyNormal(StartRot, motionDeltaPos);
                    Quaternion rootRot1 = motionDeltaRot * StartRot;

                    Trans.Position = vector.lerp(rootPos1, rootPos2, motionRateOfs);
                    Trans.Rotation = quaternion.lerp(rootRot1, rootRot2, motionRateOfsRot);
                }

                return !this.isActive;
            }

            public void clear()
            {
                Trans = null;
                EventAction = null;
                MotManager = null;
                isActive = false;
            }
        }

        /// <summary>
        /// One-shot behavior that applies the camera interpolation requested by startInterp during
        /// lateUpdate. A no-interpolation request waits for Play, and a root-relative start waits
        /// for Play and a root object. After applying, it disables itself.
        /// </summary>
        [UpdateOrder(-110)]
        class DelayCameraInterpSetup : Behavior
        {
            GameEventActionController Owner;
            GameEventAction EventAction;

            float InterpStartSec;
            float InterpSec;
            float TargetMotionSec;

            bool IsRequested;

            bool IsNoInterpolation;

            public void request(GameEventActionController controller, GameEventAction eventAction, float interpStartSec, float interpSec, float targetMotionSec)
            {
                Owner = controller;
                EventAction = eventAction;

                InterpStartSec = interpStartSec;
                InterpSec = interpSec;
                TargetMotionSec = targetMotionSec;

                IsRequested = true;
                IsNoInterpolation = false;
            }

            public void requestNoInterpolation(GameEventActionController controller, GameEventAction eventAction)
            {
                Owner = controller;
                EventAction = eventAction;

                InterpStartSec = 0.0f;
                InterpSec = 0.0f;
                TargetMotionSec = 0.0f;

                IsRequested = true;
                IsNoInterpolation = true;
            }

            public void finish()
            {
                IsRequested = false;
                Owner = null;
                EventAction = null;

                Enabled = false;
            }

            public override void lateUpdate()
            {
                base.lateUpdate();
                if (!IsRequested)
                {
                    return;
                }

                if (IsNoInterpolation && Owner.Process != ProcessType.Play)
                {
                    return;
                }

                var startPos = Owner.EventStartPos;
                var startRot = Owner.EventStartRot;
                // For root-constrained or root-parented events, the world start is rebuilt from
                // the root's current matrix. The stored EventStartPos is root-relative in that
                // case.
                if (EventAction.IsRootConst || EventAction.isSetRootObjectToParent)
                {
                    if (Owner.Process != ProcessType.Play)
                    {
                        return;
                    }

                    if (EventAction.rootObject == null)
                    {
                        return;
                    }

                    mat4 rootMat;
                    if (EventAction.rootJoint != null)
                    {
                        rootMat = EventAction.rootJoint.WorldMatrix;
                    }
                    else
                    {
                        rootMat = EventAction.rootObject.Transform.WorldMatrix;
                    }

                    var localMat = MathEx.makeMatrixTRS(EventAction.StartPosition,
                        quaternion.makeRotationRollPitchYaw(MathEx.deg2rad(EventAction.StartAngle)),
                        vec3.One
                    );

                    var startMat = localMat * rootMat;
                    startPos = MathEx.getPosition(startMat);
                    startRot = MathEx.getRotation(startMat);
                }
                
                Owner.setupCameraInterpolation(InterpStartSec, InterpSec, TargetMotionSec, startPos, startRot);
                finish();
            }
        }

        /// <summary>
        /// Applies the owner's root constraint in lateUpdate. Before Play this happens only for
        /// warping events, during Play and ActionEnd always, and never during MoveInterp. It
        /// disables itself when the owner has no EventAction.
        /// </summary>
        [UpdateOrder(-120)]
        class RootConstHelper : Behavior
        {
            GameEventActionController Owner;

            public void request(GameEventActionController owner)
            {
                Owner = owner;
                Enabled = true;
            }

            public void finish()
            {
                Enabled = false;
            }

            public override void lateUpdate()
            {
                base.lateUpdate();

                if (Owner.EventAction == null)
                {
                    finish();
                    return;
                }

                if (!Owner.EventAction.IsRootConst)
                {
                    return;
                }

                switch (Owner.Process)
                {
                    case ProcessType.Setup:
                    case ProcessType.MoveInterpEnd:
                    case ProcessType.PlayReady:
                        {
                            if (Owner.EventAction.IsStartWarp)
                            {
                                Owner.updateRootConstraint();
                            }
                        }
                        break;

                    case ProcessType.Play:
                    case ProcessType.ActionEnd:
                        {
                            Owner.updateRootConstraint();
                        }
                        break;

                    case ProcessType.MoveInterp:
                    default:
                        break;
                }
            }
        }

        #endregion

        #endregion

        #region public properties

        /// <summary>
        /// ActionEnd still counts as playing: the track content may still be running.
        /// </summary>
        public bool isPlay
        {
            get
            {
                return Process == ProcessType.Play
                    || Process == ProcessType.ActionEnd;
            }
        }

        public bool isStop
        {
            get
            {
                return Process == ProcessType.Stop;
            }
        }

        #endregion

        #region private properties

        /// <summary>
        /// Only objects with a player status are treated as the controlled player.
        /// </summary>
        bool isControlPlayer
        {
            get
            {
                return this.PlayerStatus != null;
            }
        }

        #region Interp

        /// <summary> この値によってワープあり移動の位置を行なってよいかの判定変わる </summary>
        bool isInInterpStartDistanceForPlayer
        {
            // XZ distance check. Example: offset (0.06, any y, 0.08) gives 0.0036 + 0.0064 = 0.01,
            // which is not above 0.01, so the player counts as arrived.
            get
            {
                var startPos = EventStartPos;
                Quaternion worldRot = Quaternion.Identity;
                calcWorldCoord(ref startPos, ref worldRot);
                var dstPos = startPos - this.GameObject.Transform.Position;
                dstPos.y = 0.0f;
                if (MathEx.lengthSq(dstPos) > (LerpStartRadius * LerpStartRadius))
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region GameEventAction

        bool isUseStartPos
        {
            get
            {
                return !this.EventAction.IsNoneStartPosSet;
            }
        }

        /// <summary>
        /// True for looping ends and for actions configured to continue. Either way update ends the
        /// action without ending the task.
        /// </summary>
        bool isEndContinueAction
        {
            get
            {
                return IsEventLoopEnd || EventAction.IsContinueEventAction;
            }
        }

        /// <summary>
        /// Reports inactive only after ActionEnd or Stop once the base isActionEnd is true. Every
        /// other state counts as active.
        /// </summary>
        public override bool isEventActive
        {
            get
            {
                if (Process == ProcessType.ActionEnd ||
                    Process == ProcessType.Stop)
                {
                    if (isActionEnd)
                    {
                        //within TimeoutはlateUpdate処理になるので処理上そう見えるだけに等しい
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// False when there is no root object or it has no controller of this type. In that case
        /// updateRootConstraint stops for good.
        /// </summary>
        bool isRootObjectEventActive
        {
            get
            {
                var rootObject = EventAction.rootObject;
                if (rootObject != null)
                {
                    var evActContCom = rootObject.getComponent<GameEventActionController>();
                    if (evActContCom != null)
                    {
                        return evActContCom.isEventActive;
                    }
                }
                return false;
            }
        }

        public bool isCancelAccepted
        {
            get
            {
                return IsCancelAccepted;
            }
        }

        public bool isDamageCancelAccepted
        {
            get
            {
                return IsDamageCancelAccepted;
            }
        }

        /// <summary>
        /// Settable from outside, so other code can end the action on the next Play update.
        /// </summary>
        public bool isEventEnd
        {
            get
            {
                return IsEventEnd;
            }
            set
            {
                this.IsEventEnd = value;
            }
        }

        #endregion

        #endregion

        #region ファイナルステージワーク

        private bool isDelayDisp()
        {
            return EventAction.IsDisp && EventAction.IsDelayDisp;
        }

        /// <summary>
        /// While the tag runs, shows a chain of messages, each after the previous one ends and the
        /// timer expires: 5 s for the first, then 3 s each. Step 4 goes back to step 3, so the last
        /// two messages alternate. The one still showing is closed on exit.
        /// </summary>
        private void processWaitPlayerDriving(MotionDelegate.AddTagHandlerParam param)
        {
            var hash = MotionDelegate.makeHash("WaitPlayerDriving");

            param.Hashes.Add(hash);
            param.Enter = (arg) =>
            {
                MsgTimerOnWaitPlayerDriving.set(5f);
            };
            param.Run = (arg) =>
            {
                switch (this.WaitPlayerDrivingRoutine)
                {
                    case 0:
                        if (MsgTimerOnWaitPlayerDriving.checkUpdate())
                        {
                            var msgGuid = MsgID.c31_em3050_6040;
                            var msgParam = new DrawMessageParam(this.GameObject);
                            this.MsgHandleOnWaitPlayerDriving = SingletonBehavior<MessageSystem>.Instance.drawMessage(msgGuid, msgParam);
                            this.MsgTimerOnWaitPlayerDriving.set(MsgIntervalOnWaitPlayerDriving);
                            this.WaitPlayerDrivingRoutine = WaitPlayerDrivingRoutine + 1;
                        }
                        break;
                    case 1:
                        if (this.MsgHandleOnWaitPlayerDriving.IsEnd() &&
                             MsgTimerOnWaitPlayerDriving.checkUpdate())
                        {
                            var msgGuid = MsgID.c31_em3050_6050;
                            var msgParam = new DrawMessageParam(this.GameObject);
                            this.MsgHandleOnWaitPlayerDriving = SingletonBehavior<MessageSystem>.Instance.drawMessage(msgGuid, msgParam);
                            this.MsgTimerOnWaitPlayerDriving.set(MsgIntervalOnWaitPlayerDriving);
                            this.WaitPlayerDrivingRoutine = WaitPlayerDrivingRoutine + 1;
                        }
                        break;
                    case 2:
                        if (this.MsgHandleOnWaitPlayerDriving.IsEnd() &&
                             MsgTimerOnWaitPlayerDriving.checkUpdate())
                        {
                            var msgGuid = MsgID.c31_em3050_6060;
                            var msgParam = new DrawMessageParam(this.GameObject);
                            this.MsgHandleOnWaitPlayerDriving = SingletonBehavior<MessageSystem>.Instance.drawMessage(msgGuid, msgParam);
                            this.MsgTimerOnWaitPlayerDriving.set(MsgIntervalOnWaitPlayerDriving);
                            this.WaitPlayerDrivingRoutine = WaitPlayerDrivingRoutine + 1;
                        }
                        break;
                    case 3:
                        if (this.MsgHandleOnWaitPlayerDriving.IsEnd() &&
                             MsgTimerOnWaitPlayerDriving.checkUpdate())
                        {
                            var msgGuid = MsgID.c31_em3050_6070;
                            var msgParam = new DrawMessageParam(this.GameObject);
                            this.MsgHandleOnWaitPlayerDriving = SingletonBehavior<MessageSystem>.Instance.drawMessage(msgGuid, msgParam);
                            this.MsgTimerOnWaitPlayerDriving.set(MsgIntervalOnWaitPlayerDriving);
                            this.WaitPlayerDrivingRoutine = WaitPlayerDrivingRoutine + 1;
                        }
                        break;
                    case 4:
                        if (this.MsgHandleOnWaitPlayerDriving.IsEnd() &&
                             MsgTimerOnWaitPlayerDriving.checkUpdate())
                        {
                            var msgGuid = MsgID.c31_em3050_6080;
                            var msgParam = new DrawMessageParam(this.GameObject);
                            this.MsgHandleOnWaitPlayerDriving = SingletonBehavior<MessageSystem>.Instance.drawMessage(msgGuid, msgParam);
                            this.MsgTimerOnWaitPlayerDriving.set(MsgIntervalOnWaitPlayerDriving);
                            this.WaitPlayerDrivingRoutine = WaitPlayerDrivingRoutine - 1;
                        }
                        break;
                }
            };
            param.Exit = (arg) =>
            {
                if (this.MsgHandleOnWaitPlayerDriving != null && !this.MsgHandleOnWaitPlayerDriving.IsEnd())
                {
                    SingletonBehavior<MessageSystem>.Instance.endMessage(this.MsgHandleOnWaitPlayerDriving);
                }
            };
        }

        /// <summary>
        /// On this tag, adjustment is turned on (MovementController is assumed present). Once the
        /// layer's motion ends, the enemy action controller gets a battle-ended notice, with the
        /// flag making sure LateRun sends it only once. LateExit sends it if LateRun never did.
        /// </summary>
        private void processGarageCarExplosion(MotionDelegate.AddTagHandlerParam param)
        {
            var hash = MotionDelegate.makeHash("GarageCarExplosion");

            param.Hashes.Add(hash);
            param.LateEnter = (arg) =>
            {
                MovementController.IsAdjust = true;
            };
            param.LateRun = (arg) =>
            {
                if (IsGarageCarExplosionFinished == false && this.MotionManager.isMotionEnd(arg.LayerIndex))
                {
                    var enemyActionController = this.GameObject.getComponent<EnemyActionController>();
                    if (enemyActionController != null)
                    {
                        enemyActionController.sendBattleEnded();
                        IsGarageCarExplosionFinished = true;
                    }
                }
            };
            param.LateExit = (arg) =>
            {
                if (IsGarageCarExplosionFinished == false)
                {
                    //呼べる時全部よんであげる
                    var enemyActionController = this.GameObject.getComponent<EnemyActionController>();
                    if (enemyActionController != null)
                    {
                        enemyActionController.sendBattleEnded();
                    }
                }
            };
        }

        /// <summary>
        /// End tag handler. A looping layer only sets the loop-end flag. Otherwise it asks the
        /// player order to release the camera a fixed number of frames before the motion ends
        /// (unless the action continues). It sets IsEventEnd when the motion or the enemy sequence
        /// ends, and tells any GameEventTarget.
        /// </summary>
        private void processEventEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(MotionHash.End);
            param.Enter = (arg) =>
            {
                if (this.MotionManager.isLoop(arg.LayerIndex))
                {
                    this.IsEventLoopEnd = true;
                }
            };
            param.Run = (arg) =>
            {
                if (this.IsEventLoopEnd)
                {
                    return;
                }

                if (this.PlayerOrder != null && !isEndContinueAction && this.Motion.isMotionEndWithin(PlayerDefine.ReleaseCameraFrameBeforeEnd))
                {
                    this.PlayerOrder.prepareToReleaseCameraFromAnimation();
                }

                bool isSeqEnd = false;
                if (this.EnemyStatus != null && this.EnemyStatus.isSeqEnd)
                {
                    isSeqEnd = true;
                }

                bool isMotionEnd = this.MotionManager.isMotionEnd(arg.LayerIndex);
                if (isMotionEnd || isSeqEnd)
                {
                    this.IsEventEnd = true;
                    var eventTarget = this.GameObject.getComponent<GameEventTarget>();
                    if (eventTarget)
                    {
                        eventTarget.setEventEndState(arg.LayerIndex);
                    }
                }
            };
        }
        #endregion

        /// <summary>
        /// Starts as a no-op so it can be invoked without a null check. notifyEventEnd resets it
        /// after each call.
        /// </summary>
        public event Action<via.GameObject, bool> EndHandler = (param0, param1) => { };

        Interpolation PosInterp = new Interpolation();
        InterpolationAfterStartEvent PosInterpAfterStartEvent = new InterpolationAfterStartEvent();
        InterpolationForRootConst PosInterpForRootConst = new InterpolationForRootConst();

        SequenceTrackObject.EventActionTrack EventActionTrack = new SequenceTrackObject.EventActionTrack();

        /// <summary>
        /// Start as no-op delegates, so the null checks in update and receiveDamage always pass.
        /// </summary>
        Action OnUserCancelHandler = () => { };
        Action OnDamageCancelHandler = () => { };
        TempMovement MovementWork = new TempMovement();
        TempEquip EquipWork = new TempEquip();
        TempLookAt LookAtWork = new TempLookAt();
        /// <summary>
        /// Reused buffer that getMotionInfoByFullName fills in setupCameraInterpolation.
        /// </summary>
        via.motion.MotionInfo MotionInfoForCamera = new via.motion.MotionInfo();

        #region Lerpワーク

        /// <summary>
        /// Lowest target stick force while walking to the start point, and the seconds for the ramp
        /// toward it.
        /// </summary>
        float MinTargetStickForceOnInterp = 0.65f;
        float SecLerpStickForceOnInterp = 0.2f;
        TinyTimer TimerLerpStickForceOnInterp = new TinyTimer();

        #endregion

        /// <summary>
        /// Guarded by lock in addProcess and setupMotionTaskCore.
        /// </summary>
        List<Action<MotionDelegate.AddTagHandlerParam>> ProcessList = new List<Action<MotionDelegate.AddTagHandlerParam>>();
        TinyTimer MsgTimerOnWaitPlayerDriving = new TinyTimer();
        float MsgIntervalOnWaitPlayerDriving = 3f;
    }
}
