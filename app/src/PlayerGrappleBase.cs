/*
 * Drives the player's side of a grapple that an enemy grapple object (taken from grappleParam)
 * leads. preProcess either starts the player's jack motion at once, or leaves it for
 * lateUpdateProcess to start when the enemy's move-target delay timer ends, beginning at the
 * enemy's current motion frame. While grappling, update moves the player toward the owner's
 * Null_Offset joint through PosLerp, then pins the player to that joint. Resist and hand-action
 * queries read PlayerGrappleTrack entries from the SequenceController. When the grapple ends, a
 * one-shot sphere cast and an axis restore hand the player back to the MovementController.
 */
using app.Command;
using app.Collision;
using via;
using via.motion;
using via.physics;
using Vec3 = via.vec3;

namespace app
{
    public abstract class PlayerGrappleBase : GrappleBase, IPlayerGrappleStatus
    {
        /// <summary>
        /// Frame margin that processPlayerGrappleEnd passes to isMotionEndWithin when deciding to
        /// prepare the camera release.
        /// </summary>
        protected static readonly float ReleaseCameraFrameBeforeEnd = 30f;

        /// <summary>
        /// Set true in preProcess, cleared in startProcess and again in endProcess.
        /// </summary>
        public bool isForbidMovement { get; private set; }

        public bool isGuard { get; protected set; }

        /// <summary>
        /// Reset in preProcess; when true, update ends this grapple as soon as the enemy grapple
        /// stops, even outside MotionWait.
        /// </summary>
        public bool isSyncCancel { get; protected set; }

        private GrappleBase OwnerGrapple;
        /// <summary>
        /// Same object as grappleParam.enemyGrapple, or null when that object is not an
        /// EnemyGrappleBase.
        /// </summary>
        protected EnemyGrappleBase EnemyGrapple;
        /// <summary>
        /// Start frame of the player's jack motion: 0 for an immediate start, or the enemy's
        /// current frame for a delayed start.
        /// </summary>
        private float StartMotionFrame;

        protected IPlayerOrder MyOrder;

        protected Motion Motion;
        /// <summary>
        /// Makes endCastRay and endClearAxis run once per grapple, whether called directly or from
        /// endProcess; startProcess clears both flags.
        /// </summary>
        private bool IsEndCastRay;
        private bool IsEndClearAxis;
        public CommandUpdater Commander { get; private set; }

        /// <summary>
        /// True only when the attack command is requested and a set player grapple track on this
        /// layer allows resisting.
        /// </summary>
        public bool checkResistAttack(int layerIndex)
        {
            return checkResist(layerIndex, PlayerCommandID.AttackRight);
        }

        public bool checkResistGuard(int layerIndex)
        {
            return checkResist(layerIndex, PlayerCommandID.Guard);
        }

        /// <summary>
        /// Each set track overwrites the result, so the last set track visited across all layers
        /// decides; false with no SequenceController or no set track.
        /// </summary>
        public bool isResistEnable()
        {
            if (this.SequenceController == null)
            {
                return false;
            }

            bool isEnable = false;
            this.SequenceController.foreachTrackObjAtAllLayers(PlayerGrappleTrack, (track) =>
            {
                if (!track.IsSet)
                {
                    return;
                }

                isEnable = track.IsResistEnable;
            });

            return isEnable;
        }

        /// <summary>
        /// Same rule as the all-layers overload, limited to one layer.
        /// </summary>
        public bool isResistEnable(int layerIndex)
        {
            if (this.SequenceController == null)
            {
                return false;
            }

            bool isEnable = false;
            this.SequenceController.foreachTrackObj(layerIndex, PlayerGrappleTrack, (track) =>
            {
                if (!track.IsSet)
                {
                    return;
                }

                isEnable = track.IsResistEnable;
            });

            return isEnable;
        }

        /// <summary>
        /// Passed to every SequenceController query in this class; the callbacks receive tracks of
        /// this type.
        /// </summary>
        private SequenceTrackObject.PlayerGrappleTrack PlayerGrappleTrack = new SequenceTrackObject.PlayerGrappleTrack();

        protected override void doAwake()
        {
            base.doAwake();

            Commander = base.GameObject.getComponent<CommandUpdater>();

            MyOrder = Util.getCharacterOrder<IPlayerOrder>(base.GameObject);

            Motion = base.GameObject.getComponent<Motion>();

            // Registers the GrappleEnd tag handler that prepares the camera release near the
            // motion's end.
            addProcess(processPlayerGrappleEnd);
        }

        /// <summary>
        /// The player's motion is driven by the jack FSM on grappleParam.playerMotionJackObj,
        /// starts at StartMotionFrame with a 20-frame linear blend, and resets the
        /// Layer0_NullOffset joint-group interpolation to 0, 0 once the task starts.
        /// </summary>
        protected override void setupMotionTaskCore(MotionManager.TaskSetting task)
        {
            MotionDelegate del = createMotionDelegate();

            task.Owner = base.GameObject;
            task.Delegate = del;

            task.setJackFsm(grappleParam.playerMotionJackObj.getComponent<MotionJackFsm>(), true);

            task.setJackMotionParam(new MotionManager.MotionParam()
            {
                StartFrame = StartMotionFrame,
                InterpFrame = 20,
                InterpMode = grappleParam.startInterpolationMode,
                InterpCurve = InterpolationCurve.Linear
            });

            task.TaskStarted += (arg) =>
            {
                MotionManager.InterpolationJointGroup.setInterpolation(InterpolationJointGroup.Preset.Layer0_NullOffset, 0, 0);
            };
        }

        /// <summary>
        /// Resets per-grapple state before the motion runs; with isPlayerMotionDelay set, the
        /// motion is not started here but from lateUpdateProcess while in MotionWait.
        /// </summary>
        protected override void preProcess()
        {
            base.preProcess();

            OwnerGrapple = grappleParam.enemyGrapple;
            EnemyGrapple = grappleParam.enemyGrapple as EnemyGrappleBase;

            isSyncCancel = false;
            isGuard = false;
            isForbidMovement = true;
            StartMotionFrame = 0;

            if (!grappleParam.isPlayerMotionDelay)
            {
                // 即座に開始する設定
                startMotionTask();
            }
        }

        protected override void startProcess()
        {
            base.startProcess();

            isForbidMovement = false;

            // Turns the player about the Y axis only, by the XZ angle of the direction from the
            // player to the owner, so height differences add no tilt.
            if (!grappleParam.isPlayerNonePosLerp)
            {
                Vec3 prev = base.GameObject.Transform.Position;
                Vec3 target = ownerObj.Transform.Position;
                Quaternion to = via.quaternion.makeRotationAxis(Vec3.AxisY, MathEx.xzAngleRad(target - prev));

                PosLerp.set(base.GameObject.Transform, to, PosLerpInitTime);
            }

            // Clears the once-flags so this grapple's end steps can run again.
            IsEndCastRay = false;
            IsEndClearAxis = false;
        }

        protected override void updateProcess()
        {
            base.updateProcess();

            // キャラクタに当たらないと見なす
            HitController.registerOnlyCharacter(ownerObj);

            // With PlayerToEnemy, adds the enemy's target position offset to the player each frame
            // so the player follows slope adjustment or a move to safe space.
            if (grappleParam.isSlopeAdjust || IsMoveToSafeSpace)
            {
                if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
                {
                    var posAdd = EnemyGrapple.AddPosition[EnemyGrappleBase.Index.Target];
                    var rotAdd = EnemyGrapple.AddRotation[EnemyGrappleBase.Index.Target];

                    var newPos = base.GameObject.Transform.Position;

                    // ターゲットのオフセットを適用
                    newPos += posAdd;

                    base.GameObject.Transform.Position = newPos;
                }
            }
        }

        public override void update()
        {
            base.update();

            // Ends this side when the enemy grapple has stopped, but only if sync cancel is on or
            // the player motion has not started yet.
            if (isGrapple)
            {
                if (EnemyGrapple != null && !EnemyGrapple.isGrapple)
                {
                    if (isSyncCancel || currentProcess == ProcessType.MotionWait)
                    {
                        endGrapple();
                    }
                }

                // Runs before updateAutoConst, which returns while PosLerp is active, so only one
                // of the two places the player in a given frame.
                updatePosLerpToTargetNullOffset();

                updateAutoConst();
            }

        }

        protected override void lateUpdateProcess()
        {
            base.lateUpdateProcess();

            switch (currentProcess)
            {
                // Polled each late update while waiting; starting at the enemy's current frame
                // keeps both motions in step.
                case ProcessType.MotionWait:
                    {
                        if (EnemyGrapple.isMoveTargetDelayTimer())
                        {
                            return;
                        }

                        StartMotionFrame = EnemyGrapple.currentMotionFrame;

                        startMotionTask();
                        break;
                    }
            }
        }

        /// <summary>
        /// Zeroes root-motion scaling, runs the end cast and axis restore (skipped if already done
        /// this grapple), and releases the movement and guard flags.
        /// </summary>
        protected override void endProcess()
        {
            base.endProcess();

            if (MovementController != null)
            {
                MovementController.RootTransScaleZero = true;
                MovementController.RootRotationScaleZero = true;
            }

            endCastRay();
            endClearAxis();

            isForbidMovement = false;
            isGuard = false;
        }

        /// <summary>
        /// Retargets the running PosLerp to the owner's Null_Offset joint; skipped while that
        /// joint's local position is zero.
        /// </summary>
        private void updatePosLerpToTargetNullOffset()
        {
            if (!PosLerp.IsActive)
            {
                return;
            }

            if (EnemyGrapple == null || !EnemyGrapple.isGrappleMotion)
            {
                return;
            }

            if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
            {
                Joint jNullOffset = ownerObj.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
                if (jNullOffset != null && jNullOffset.LocalPosition != via.vec3.Zero)
                {
                    // While the enemy is still lerping, its transform is not final, so the target
                    // is the owner position plus the joint offset rotated by the enemy lerp's end
                    // rotation instead of the joint's current world pose.
                    if (EnemyGrapple.PosLerp.IsActive)
                    {
                        var newPos = ownerObj.Transform.Position + via.vector.transform(jNullOffset.LocalPosition, EnemyGrapple.PosLerp.EndRot);
                        var newRot = via.quaternion.mul(jNullOffset.LocalRotation, EnemyGrapple.PosLerp.EndRot);

                        PosLerp.set(base.GameObject.Transform, newPos, newRot, -1f);
                    }
                    else
                    {
                        PosLerp.set(base.GameObject.Transform, jNullOffset.Position, jNullOffset.Rotation, -1f);
                    }
                }
            }
        }
        /// <summary>
        /// Once PosLerp has finished, copies the owner's Null_Offset joint pose onto the player
        /// every frame while the enemy has auto-const on and is in its grapple motion.
        /// </summary>
        private void updateAutoConst()
        {
            if (!isGrapple)
            {
                return;
            }

            if (PosLerp.IsActive)
            {
                return;
            }

            if (EnemyGrapple == null)
            {
                return;
            }

            if (!EnemyGrapple.isAutoConst)
            {
                return;
            }

            if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
            {
                if (!EnemyGrapple.isGrappleMotion)
                {
                    return;
                }

                Joint jNullOffset = ownerObj.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
                if (jNullOffset != null)
                {
                    GameObject.Transform.Position = jNullOffset.Position;
                    GameObject.Transform.Rotation = jNullOffset.Rotation;
                }
            }

        }

        /// <summary>
        /// Restores the Y axis the enemy saved for the target when slope adjustment was used, and
        /// re-enables event gravity.
        /// </summary>
        public void endClearAxis()
        {
            if (IsEndClearAxis)
            {
                return;
            }

            if (MovementController != null)
            {
                if (grappleParam.isSlopeAdjust)
                {
                    MovementController.clrGrappleAxisY(EnemyGrapple.OriginalAxisY[EnemyGrappleBase.Index.Target]);
                }

                MovementController.isApplyGravityForEvent = true;
            }

            IsEndClearAxis = true;
        }

        /// <summary>
        /// Only with isEndCast; moves the player out of geometry between the two characters before
        /// control returns.
        /// </summary>
        public void endCastRay()
        {
            if (!grappleParam.isEndCast)
            {
                return;
            }

            if (IsEndCastRay)
            {
                return;
            }

            if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
            {
                // プレイヤーを敵に向けてレイを飛ばして補正をかける
                CharacterController controller = ownerObj.getComponent<CharacterController>();

                Vec3 ownerPos = controller.Position;
                Vec3 targetPos = GameObject.Transform.Position;

                // Casts from 1.55 above the owner's controller down to 0.05 above the player; with
                // both at y = 0 the sweep runs from y = 1.55 to y = 0.05.
                ownerPos.y += 1.55f;
                targetPos.y += 0.05f;

                // A sphere of radius 0.2 with its centre offset 0.2 upward along the sweep.
                Sphere sphere = new Sphere(new Vec3(0, 0.2f, 0), 0.2f);

                CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();

                if (CollisionSystem.Instance.castSphere(sphere, ownerPos, targetPos, ref hitResult, CollisionSystem.Filter.TerrainCheckCharacter))
                {
                    // Places the player at the hit and warps the controller so it takes the new
                    // position.
                    GameObject.Transform.Position = hitResult.Position;

                    if (MovementController != null)
                    {
                        MovementController.warp();
                    }
                }
            }

            // Applies even when constMode is not PlayerToEnemy and no cast was made.
            if (MovementController != null)
            {
                MovementController.IsAdjust = true;
                MovementController.IsCancelInterpolationWait = true;
            }

            IsEndCastRay = true;
        }

        private bool checkResist(int layerIndex, uint commandId)
        {
            if (Commander.isRequested(commandId) && isResistEnable(layerIndex))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike isResistEnable, reads the highest-weight set track across all layers.
        /// </summary>
        protected bool isHandActionEnable()
        {
            if (this.SequenceController == null)
            {
                return false;
            }

            bool isEnable = false;
            this.SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers(PlayerGrappleTrack, (track) =>
            {
                if (!track.IsSet)
                {
                    return;
                }

                isEnable = track.IsHandActionEnable;
            });

            return isEnable;
        }

        /// <summary>
        /// Reads the highest-weight set track on layer 0; float.MinValue means no set track.
        /// </summary>
        protected float getSeqCorrectPose()
        {
            float fValue = float.MinValue;

            if (this.SequenceController != null)
            {
                this.SequenceController.doSomethingFromHighestWeightTrackObj(0, PlayerGrappleTrack, (track) =>
                {
                    if (!track.IsSet)
                    {
                        return;
                    }

                    fValue = track.seqCorrectPose;
                });
            }

            // Any other negative value becomes 1: -0.5 returns 1, 0.3 returns 0.3, and no track
            // returns float.MinValue.
            if (fValue < 0 && fValue > float.MinValue)
            {
                fValue = 1;
            }

            return fValue;
        }

        /// <summary>
        /// Writes the same variable to both the player's and the enemy's jack FSM so both motions
        /// branch together.
        /// </summary>
        protected void setBoolToJackFsmBoth(uint hash, bool bValue, uint layerIndex = 0)
        {
            this.setBoolToJackFsmVariable(hash, bValue, layerIndex);
            EnemyGrapple.setBoolToJackFsmVariable(hash, bValue, layerIndex);
        }

        /// <summary>
        /// Reads only the player's side, unlike the paired setters.
        /// </summary>
        protected bool? getBoolFromJackFsm(uint hash, uint layerIndex = 0)
        {
            return MotionManager.getBoolFromMotionFsmVariable(hash, layerIndex);
        }

        protected void setFloatToJackFsmBoth(uint hash, float fValue, uint layerIndex = 0)
        {
            this.setFloatToJackFsmVariable(hash, fValue, layerIndex);
            EnemyGrapple.setFloatToJackFsmVariable(hash, fValue, layerIndex);
        }

        protected float? getFloatFromJackFsm(uint hash, uint layerIndex = 0)
        {
            return MotionManager.getFloatFromMotionFsmVariable(hash, layerIndex);
        }

        /// <summary>
        /// For subclasses to register: on entering the GrappleAim tag, counter input opens; on
        /// leaving it, it closes.
        /// </summary>
        protected void processAimResistance(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.GrappleAim);

            param.Enter = (_) =>
            {
                // アビルカウンター受付開始。
                MyOrder.requestStartCounterOnGrapple();
            };

            param.Exit = (_) =>
            {
                // エネミーのつかみ攻撃の回避が再度可能になる。
                MyOrder.requestFinishCounterOnGrapple();
            };
        }

        private void processPlayerGrappleEnd(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(Hash.Tag.GrappleEnd);
            // Runs while the GrappleEnd tag is active, so the request repeats on every call within
            // the last ReleaseCameraFrameBeforeEnd frames.
            param.Run = (_) =>
            {
                // 動作が終了する前にカメラ開放の予約をする
                if (Motion.isMotionEndWithin(ReleaseCameraFrameBeforeEnd))
                {
                    MyOrder.prepareToReleaseCameraFromAnimation();
                }
            };
        }

        /// <summary>
        /// Extends the base hash tables; Tag adds GrappleAim, made with MotionDelegate.makeHash.
        /// </summary>
        public new class Hash : GrappleBase.Hash
        {
            public new class Tag : GrappleBase.Hash.Tag
            {
                /// <summary>
                /// ぶっこみアビル受付
                /// </summary>
                public static readonly uint GrappleAim = MotionDelegate.makeHash("GrappleAim");

            }

            public new class Fsm : GrappleBase.Hash.Tag
            {

            }
        }
    }
}
