/*
 * Runs a grapple as an event action task on a character, moving through ProcessType states: the
 * task start sets MotionWait and calls preProcess, the motion start sets MotionPlay and calls
 * startProcess, the motion end sets MotionEnd, and the task end sets None and then tears down.
 * Subclasses override the virtual hooks, and they register motion tag handlers through addProcess
 * so that createMotionDelegate can hand them to the motion system. The GrappleParam taken from the
 * task holds the object references that endLastProcess releases. PosLerp advances once per update,
 * and safeSpaceParam is filled by the setupSafeSpaceParam overloads for later use by subclasses.
 */
using System.Collections.Generic;
using app.SequenceTrackObject;
using app.Collision;

namespace app
{
    public abstract class GrappleBase : EventActionBehavior
    {
        #region val

        /// <summary>
        /// Event parameter for one grapple, read from currentTask.eventParam when the task starts;
        /// it links the enemy and player objects and their GrappleBase components to each other.
        /// </summary>
        public class GrappleParam
        {
            public string name { get; set; }
            public via.GameObject enemyObj { get; set; }
            public via.GameObject playerObj { get; set; }
            public via.GameObject enemyMotionJackObj { get; set; }
            public via.GameObject playerMotionJackObj { get; set; }
            public GrappleBase enemyGrapple { get; set; }
            public GrappleBase playerGrapple { get; set; }
            public bool isEnemyMotionWait { get; set; }
            public bool isPlayerMotionDelay { get; set; }
            public float playerDelayMotionFrame { get; set; }
            public bool isEnemyNonePosLerp { get; set; }
            public bool isPlayerNonePosLerp { get; set; }
            public GrappleBase.ConstModeType constMode { get; set; }
            public bool isSlopeAdjust { get; set; }
            public bool isEndCast { get; set; }
            public via.motion.InterpolationMode startInterpolationMode { get; set; }

            /// <summary>参照渡しされている変数を破棄して循環参照を消す処理
            /// どこかで必ず実行すること</summary>
            public void cleanReference()
            {
                // Each GameObject and GrappleBase reference is nulled; the flags, the frame value
                // and the modes keep their values.
                this.enemyObj = null;
                this.playerObj = null;
                this.enemyMotionJackObj = null;
                this.playerMotionJackObj = null;
                this.enemyGrapple = null;
                this.playerGrapple = null;
            }
        }

        /// <summary>
        /// Settings for a safe-space search, written only by the setupSafeSpaceParam overloads in
        /// this class.
        /// </summary>
        public class SafeSpaceParam
        {
            public enum BaseObjectType
            {
                Default,
                Player,
                Enemy
            }

            public enum FindType
            {
                /// <summary> 位置のみから移動先を探す </summary>
                None,
                /// <summary> directionからposition先を探し、そこから範囲内にあるoffset位置から移動先を探す </summary>
                Position,
                /// <summary> 向いている方向から範囲内にある位置を探す </summary>
                Direction,
                /// <summary> directionからposition先を探し、そこから範囲内にあるoffset位置から向いている方向に移動先を探す </summary>
                DirectionAndPosition
            }

            public bool Active;

            public FindType Type;
            /// <summary>
            /// Starts at PosLerpInitTime (0.3); the overload at 446 takes it as the timer argument,
            /// and the obsolete overload resets it to 0.3.
            /// </summary>
            public float Timer = PosLerpInitTime;

            public via.vec3 Position = via.vec3.Zero;
            public float Radius = 0.1f;
            public via.vec3 Offset0 = via.vec3.Zero;
            public via.vec3 Offset1 = via.vec3.Zero;
            /// <summary>
            /// The field default is π (a half circle), but every setupSafeSpaceParam overload that
            /// takes spreadAngle defaults it to 2π, a full circle.
            /// </summary>
            public float SpreadAngle = (float)System.Math.PI;

            public BaseObjectType BaseObject;

            /// <summary>
            /// Only the overload that takes a FilterInfo changes this; the 446 overload passes
            /// TerrainCheckDefault, and the obsolete overload leaves it as it was.
            /// </summary>
            public via.physics.FilterInfo FilterInfo = CollisionSystem.Filter.TerrainCheckDefault;
        }

        /// <summary>
        /// Stepped in updateProcess and cleared in endProcess, so any interpolation stops when the
        /// grapple ends; isMovePosLerp reports its IsActive.
        /// </summary>
        public PosLerp PosLerp = new PosLerp();

        /// <summary> 移動処理関連 </summary>
        public MovementController MovementController;

        /// <summary> イベントタスク管理 </summary>
        protected EventActionController EventActionController;

        /// <summary> シーケンス管理 </summary>
        protected SequenceController SequenceController;

        protected via.physics.CharacterController CharacterController;

        protected HitController HitController;

        protected LookAtController LookAtController;

        /// <summary> キャラクタ情報 </summary>
        protected ICharacterStatus CharaStatus;

        /// <summary>
        /// Used only as the track-type template for foreachTrackObj in isCheckHitWall.
        /// </summary>
        private GrappleTrack GrappleTrack = new GrappleTrack();

        /// <summary>
        /// Motion tag handlers, kept in the order they were added; processGrappleEnd is added in
        /// doAwake.
        /// </summary>
        private List<System.Action<MotionDelegate.AddTagHandlerParam>> ProcessList = new List<System.Action<MotionDelegate.AddTagHandlerParam>>();

        protected SafeSpaceParam safeSpaceParam = new SafeSpaceParam();

        /// <summary>
        /// Reset to false in endProcess, so a safe-space move does not carry over into the next
        /// grapple.
        /// </summary>
        public bool IsMoveToSafeSpace;


        /// <summary> グラップル中かどうか </summary>
        public bool isGrapple { get; private set; }

        /// <summary> グラップルモーション再生中かどうか </summary>
        public bool isGrappleMotion { get; private set; }

        /// <summary>
        /// 現在位置の移動割合処理中かどうか
        /// </summary>
        public bool isMovePosLerp => this.PosLerp.IsActive;

        /// <summary> 現在モーションの再生フレーム </summary>
        public float currentMotionFrame => this.MotionManager == null ? 0 : this.MotionManager.getMotionFrame(0);

        /// <summary> グラップルパラメータ </summary>
        protected GrappleParam grappleParam { get; private set; }

        /// <summary> 現在の処理中 </summary>
        protected ProcessType currentProcess { get; private set; }

        public enum ConstModeType
        {
            EnemyToPlayer,
            PlayerToEnemy
        }

        /// <summary>
        /// 現在の処理種類
        /// </summary>
        protected enum ProcessType
        {
            /// <summary>
            /// Set in endEventActionTask, after the base call and before endProcess runs.
            /// </summary>
            None,
            MotionWait,
            MotionPlay,
            MotionEnd
        }
        #endregion

        #region static val

        /// <summary>
        /// Hashes computed once with MotionDelegate.makeHash: motion tag names for the tag handlers
        /// and a motion FSM variable name for the wall check.
        /// </summary>
        public class Hash
        {
            public class Tag
            {
                public static readonly uint Grapple  = MotionDelegate.makeHash("Grapple");
                public static readonly uint GrappleEnd  = MotionDelegate.makeHash("GrappleEnd");
            }

            public class Fsm
            {
                public static readonly uint bHitWall = MotionDelegate.makeHash("bHitWall");
            }
        }

        /// <summary>
        /// Default blend time in seconds for the safe-space move, used when no timer is given.
        /// </summary>
        protected const float PosLerpInitTime = 0.3f;

        #endregion

        #region func

        /// <summary>
        /// Caches sibling components once. Any of them may be null, and most uses below check for
        /// null first. The checkHitWall ray is the exception: it reads CharacterController.Radius
        /// without a check.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            this.MovementController = base.GameObject.getComponent<MovementController>();
            this.EventActionController = base.GameObject.getComponent<EventActionController>();
            this.SequenceController = base.GameObject.getComponent<SequenceController>();
            this.CharacterController = base.GameObject.getComponent<via.physics.CharacterController>();
            this.HitController = base.GameObject.getComponent<HitController>();
            this.LookAtController = base.GameObject.getComponent<LookAtController>();
            this.CharaStatus = Util.getCharacterStatus<ICharacterStatus>(base.GameObject);

            //モーション終了
            this.addProcess(this.processGrappleEnd);
        }

        protected override void doStart()
        {
            base.doStart();

            //EventActionControllerの取得は,EventActionControllerのStartでAddComponentされているのでここでやる
            if (this.EventActionController == null)
            {
                // Retried here because the component may only be added during
                // EventActionController's own Start, after doAwake has run.
                this.EventActionController = base.GameObject.getComponent<EventActionController>();
            }
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
        }

        /// <summary>タスク開始処理</summary>
        protected sealed override void startEventActionTask()
        {
            base.startEventActionTask();
            this.isGrapple = true;
            this.currentProcess = ProcessType.MotionWait;
            // With as, this is null when the event parameter is not a GrappleParam; endLastProcess
            // allows for that.
            this.grappleParam = this.currentTask.eventParam as GrappleParam;
            // preProcess runs before any motion starts, while the state is MotionWait.
            this.preProcess();
        }

        /// <summary>タスク更新処理</summary>
        protected sealed override void updateEventActionTask()
        {
            base.updateEventActionTask();
            this.updateProcess();
        }

        /// <summary>タスク再更新処理</summary>
        protected sealed override void lateUpdateEventActionTask()
        {
            base.lateUpdateEventActionTask();
            this.lateUpdateProcess();
        }

        /// <summary>タスク終了処理</summary>
        protected sealed override void endEventActionTask()
        {
            base.endEventActionTask();

            this.currentProcess = ProcessType.None;

            // The isGrapple guard means endProcess runs at most once per grapple, whether
            // endGrapple or this method reaches it first; endLastProcess still runs in every case.
            if (this.isGrapple)
            {
                this.endProcess();
                this.isGrapple = false;
            }
            this.endLastProcess();
        }

        /// <summary>グラップル開始処理</summary>
        protected override void startEventMotionTask(MotionManager.TaskChangeArg arg)
        {
            base.startEventMotionTask(arg);

            this.isGrappleMotion = true;
            // startProcess runs only when the grapple motion actually starts, not when the task
            // starts.
            this.currentProcess = ProcessType.MotionPlay;
            this.startProcess();
        }

        /// <summary>グラップル終了処理</summary>
        protected override void endEventMotionTask(MotionManager.TaskChangeArg arg)
        {
            base.endEventMotionTask(arg);
            this.isGrappleMotion = false;
            this.currentProcess = ProcessType.MotionEnd;
            this.endMotionProcess();
        }

        /// <summary>モーションデリゲートの作成</summary>
        protected MotionDelegate createMotionDelegate()
        {
            MotionDelegate motionDelegate = new MotionDelegate();
            // ToArray copies the handler list, so handlers added afterwards do not reach a
            // delegate that already exists.
            motionDelegate.addDelegates(this.ProcessList.ToArray());

            return motionDelegate;
        }

        /// <summary>処理を追加</summary>
        protected void addProcess(params System.Action<MotionDelegate.AddTagHandlerParam>[] handlers)
        {
            // Handlers are appended in call order; nothing here checks for the same handler being
            // added twice.
            this.ProcessList.AddRange(handlers);
        }

        /// <summary>グラップルを終了させる</summary>
        protected void endGrapple()
        {
            // Ends the task first, then tears down only if endEventActionTask has not already done
            // so and cleared isGrapple.
            this.endTaskByOwn();
            if (this.isGrapple)
            {
                this.endProcess();
                this.isGrapple = false;
            }
        }

        /// <summary>グラップル期間の前処理</summary>
        protected virtual void preProcess()
        {

        }

        /// <summary>グラップル期間の開始処理</summary>
        protected virtual void startProcess()
        {
            if (this.MovementController != null)
            {
                // Makes sure root motion is applied in full for both translation and rotation
                // during the grapple motion.
                this.MovementController.RootTransScaleZero = false;
                this.MovementController.RootRotationScaleZero = false;
            }

            if (this.HitController != null)
            {
                // Raises the press priority to Press7_Fix for the grapple; endProcess clears it
                // again.
                this.HitController.setExtraPressPriority(ContactBaseUserData.PriorityLevel.Press7_Fix);
            }
            if (this.LookAtController != null)
            {
                this.LookAtController.forbid = true;
            }

            // A hook that is empty here, so subclasses can reset their motion FSM variables each
            // time a grapple motion starts.
            this.clearVariables(this.MotionManager);
        }

        /// <summary>グラップル期間の更新処理</summary>
        protected virtual void updateProcess()
        {
            // Subclasses that override this must call the base method, or PosLerp stops advancing.
            this.PosLerp.update();
        }

        /// <summary>グラップル期間の再更新処理</summary>
        protected virtual void lateUpdateProcess()
        {

        }

        /// <summary>グラップルモーション終了処理</summary>
        protected void endMotionProcess()
        {

        }

        /// <summary>グラップル期間の終了処理</summary>
        protected virtual void endProcess()
        {
            // Undoes what startProcess set for the press priority and the look-at; it also sets
            // IsAdjust to true.
            this.PosLerp.clear();

            this.IsMoveToSafeSpace = false;
            
            if (this.HitController != null)
            {
                this.HitController.clrExtraPressPriority();
            }

            if (this.LookAtController != null)
            {
                this.LookAtController.forbid = false;
            }

            if (this.MovementController != null)
            {
                this.MovementController.IsAdjust = true;
            }
        }

        /// <summary>
        /// グラップル終了後の後処理
        /// </summary>
        protected virtual void endLastProcess()
        {
            // Releases the references in GrappleParam so the linked objects no longer point at
            // each other after the grapple.
            if (this.grappleParam != null)
            {
                this.grappleParam.cleanReference();
                this.grappleParam = null;
            }
        }

        /// <summary>
        /// 壁ヒット判定（開始）
        /// </summary>
        protected void updateCheckHitWall(int layerIndex)
        {
            // The hip joint is checked, and bHitWall is written on every call, true or false, so
            // the FSM value follows the current frame.
            if(this.checkHitWall(layerIndex, HumanJoint.Hash.Hip))
            {
                this.MotionManager.setBoolToMotionFsmVariable(Hash.Fsm.bHitWall, true, (uint)layerIndex, true);
            }
            else
            {
                this.MotionManager.setBoolToMotionFsmVariable(Hash.Fsm.bHitWall, false, (uint)layerIndex, true);
            }
        }

        /// <summary>
        /// Reads the wall-check flag from the caller's track type; the value from the last track
        /// the callback sees is returned, and false is returned if it sees none.
        /// </summary>
        protected bool isCheckWalll<T>(int layerIndex, T tempTrack) where T : GrappleTrack
        {
            if (this.SequenceController == null)
            {
                return false;
            }
            bool isCheckHitWall = false;

            // The callback runs for each matching track, and each call overwrites the one before
            // it, so only the last track decides.
            this.SequenceController.foreachTrackObj<T>(layerIndex, tempTrack, (track) =>
            {
                isCheckHitWall = track.IsCheckHitWall;
            });

            return isCheckHitWall;
        }

        protected bool isCheckHitWall(int layerIndex)
        {
            if (this.SequenceController == null)
            {
                return false;
            }
            bool isCheckHitWall = false;

            // Uses the private GrappleTrack instance as the type template; the result is false
            // unless a track on this layer turns the check on.
            this.SequenceController.foreachTrackObj(layerIndex, this.GrappleTrack, (track) =>
            {
                isCheckHitWall = track.IsCheckHitWall;
            });

            return isCheckHitWall;
        }

        /// <summary>
        /// 背後の壁にヒットしているかどうか
        /// </summary>
        protected bool checkHitWall(int layerIndex ,uint checkJointHash)
        {
            if (this.isCheckHitWall(layerIndex))
            {
                // The ray starts at the joint and points straight back along the character's
                // negative Z axis.
                via.vec3 jointPos = this.GameObject.Transform.getJointByHash(checkJointHash).Position;
                via.vec3 backDir = -this.GameObject.Transform.AxisZ;
                // The ray length is the capsule radius plus a 0.05 margin, so it reaches just past
                // the body; for example, a radius of 0.4 gives a ray 0.45 long behind the joint.
                float radius = this.CharacterController.Radius + 0.05f;
                via.vec3 checkPos = via.vector.transformCoord(jointPos, via.matrix.makeTranslate(backDir * radius));
                // Only terrain that matches TerrainCheckDefault counts as a wall.
                if (CollisionSystem.Instance.castRay(jointPos, checkPos, CollisionSystem.Filter.TerrainCheckDefault, false))
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Sets Timer to PosLerpInitTime and leaves FilterInfo as it is; every other field is taken
        /// from the arguments.
        /// </summary>
        [System.Obsolete("setupSafeSpaceParam timer")]
        public void setupSafeSpaceParam(SafeSpaceParam.FindType type, float radius, via.vec3 offset0,
        via.vec3 offset1 = default, float spreadAngle = (float)(System.Math.PI * 2.0), SafeSpaceParam.BaseObjectType baseObject = SafeSpaceParam.BaseObjectType.Default)
        {
            this.safeSpaceParam.Active = true;
            this.safeSpaceParam.Type = type;
            this.safeSpaceParam.Radius = radius;
            this.safeSpaceParam.Offset0 = offset0;
            this.safeSpaceParam.Offset1 = offset1;
            this.safeSpaceParam.SpreadAngle = spreadAngle;
            this.safeSpaceParam.BaseObject = baseObject;
            this.safeSpaceParam.Timer = PosLerpInitTime;
        }

        public void setupSafeSpaceParam(SafeSpaceParam.FindType type, float timer, float radius, via.vec3 offset0,
        via.vec3 offset1 = default, float spreadAngle = (float)(System.Math.PI * 2.0), SafeSpaceParam.BaseObjectType baseObject = SafeSpaceParam.BaseObjectType.Default)
        {
            // Forwards with the TerrainCheckDefault filter, so the filter set by an earlier call
            // is overwritten.
            this.setupSafeSpaceParam(type, timer, radius, CollisionSystem.Filter.TerrainCheckDefault, offset0, offset1, spreadAngle, baseObject);
        }

        /// <summary>
        /// The timer form under the names the Em2000 finishes give its values, in the same order:
        /// the blend time, the search radius, the two offsets and the spread.
        /// </summary>
        public void setupSafeSpaceParam(SafeSpaceParam.FindType type, float rayCenterOffsetDistance, float castCircleRadius, via.vec3 safePosOffset,
        via.vec3 safePosOffsetAdjust, float rayDirectionDegOffset)
        {
            // Named arguments pick the overload at 446: the first float becomes the timer, the
            // second the radius, and the two vectors become Offset0 and Offset1. The last float
            // becomes the spread in the same units as the other overloads, and baseObject stays
            // Default.
            this.setupSafeSpaceParam(type, timer: rayCenterOffsetDistance, radius: castCircleRadius, offset0: safePosOffset, offset1: safePosOffsetAdjust, spreadAngle: rayDirectionDegOffset);
        }

        /// <summary>
        /// The full form, which every non-obsolete overload reaches; it marks the parameters Active
        /// and overwrites every field except Position.
        /// </summary>
        public void setupSafeSpaceParam(SafeSpaceParam.FindType type, float timer, float radius, via.physics.FilterInfo filterInfo, via.vec3 offset0,
        via.vec3 offset1 = default, float spreadAngle = (float)(System.Math.PI * 2.0), SafeSpaceParam.BaseObjectType baseObject = SafeSpaceParam.BaseObjectType.Default)
        {
            this.safeSpaceParam.Active = true;
            this.safeSpaceParam.Type = type;
            this.safeSpaceParam.Timer = timer;
            this.safeSpaceParam.Radius = radius;
            this.safeSpaceParam.Offset0 = offset0;
            this.safeSpaceParam.Offset1 = offset1;
            this.safeSpaceParam.SpreadAngle = spreadAngle;
            this.safeSpaceParam.BaseObject = baseObject;
            this.safeSpaceParam.FilterInfo = filterInfo;
        }

        /// <summary>グラップルを終わらせるモーションタグを追加</summary>
        private void processGrappleEnd(MotionDelegate.AddTagHandlerParam param)
        {
            // Registers the handler for the GrappleEnd tag hash only.
            param.Hashes.Add(Hash.Tag.GrappleEnd);
            param.Run = (MotionDelegate.HandlerArg arg) =>
            {
                // The tag alone does not end the grapple; the motion on the tag's layer must also
                // have finished, so endGrapple runs only once that motion ends.
                if (this.MotionManager.isMotionEnd(arg.LayerIndex))
                {
                    this.endGrapple();
                }
            };
        }

        /// <summary>
        /// Called from startProcess with the component's MotionManager; it does nothing here.
        /// </summary>
        public virtual void clearVariables(MotionManager motionMgr)
        {
        }

        /// <summary>ブールの値を設定</summary>
        public void setBoolToJackFsmVariable(uint hash, bool bValue, uint layerIndex = 0)
        {
            // Writes to the motion FSM with the same final flag as updateCheckHitWall; the layer
            // defaults to 0, as it does in the float and integer setters below.
            this.MotionManager.setBoolToMotionFsmVariable(hash, bValue, layerIndex, true);
        }

        /// <summary>浮動小数点の値を設定</summary>
        public void setFloatToJackFsmVariable(uint hash, float fValue, uint layerIndex = 0)
        {
            this.MotionManager.setFloatToMotionFsmVariable(hash, fValue, layerIndex, true);
        }

        /// <summary>整数の値を設定</summary>
        public void setIntegerToJackFsmVariable(uint hash, int iValue, uint layerIndex = 0)
        {
            this.MotionManager.setIntegerToMotionFsmVariable(hash, iValue, layerIndex, true);
        }
        #endregion
    }
}
