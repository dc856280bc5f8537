/*
 * Drives the enemy half of a paired grapple. requestGrapple finds a named Param of jack objects
 * collected at awake, packs it with the request into a GrappleParam, and activates one event task
 * on this enemy and one on the target's grapple component. The process hooks then run in order:
 * preProcess caches the target's components and starts or holds the enemy motion, startProcess
 * sets up the delayed start, position blend and terrain state, updateProcess steers the blend and
 * snaps to the target's Null_Offset, and endProcess undoes the adjustments. Terrain and safe-space
 * searches run once per grapple and write DiffPosition, which lateUpdateProcess spreads into
 * per-frame AddPosition over TimerTotal seconds. End rotations are shared with the target's
 * PlayerGrappleBase by writing its PosLerp.EndRot directly.
 */
using app.Collision;
using System;
using System.Collections.Generic;
using via;
using via.attribute;
using via.motion;

namespace app
{
    /// <summary>
    /// Abstract because each concrete grapple must say, through getTargetBhvType, which component
    /// on the target runs the other half of the grapple. That type is used both to create the
    /// target's event task and to look up its GrappleBase.
    /// </summary>
    public abstract class EnemyGrappleBase : GrappleBase
    {
        // 組み技開始タイプ.
        public enum GrappleStartType
        {
            Sync, // 同期して開始.
            Delay, // playerのみ遅れでモーション再生. 互いのモーションを待つ.
            NoPosLerp, //位置補間実行なしでモーション再生. 互いのモーションを待つ.
        }

        // 位置補間処理タイプ.
        protected enum PosLerpProcessType
        {
            None, // 無.
            /// <summary>
            /// While this state is set, updatePosLerpProcess retargets the blend every frame toward
            /// the target's Null_Offset. The retargeting happens only when constMode is
            /// EnemyToPlayer. The state is cleared by the release check there or by endProcess.
            /// </summary>
            ToNullOffsetMove, // Null_Offsetの座標ボーンへの移動. モーション開始時の位置から.
        }

        // ハッシュ値構造体.
        public class EnemyHash
        {
            // タグ.
            public class Tag
            {
                /// <summary>
                /// Each hash is built from the member's own name by MotionDelegate.makeHash, so
                /// renaming a member changes the tag it matches. The process* handlers registered
                /// in doAwake add these hashes to their handler parameters.
                /// </summary>
                public static readonly uint GrappleTutorial = MotionDelegate.makeHash(nameof(GrappleTutorial)); // 掴みチュートリアル.
                public static readonly uint GrappleCounterableGuide = MotionDelegate.makeHash(nameof(GrappleCounterableGuide)); // カウンター可能か.
                public static readonly uint GrappleResistableGuide = MotionDelegate.makeHash(nameof(GrappleResistableGuide)); // 掴まれ抵抗可能か.
            }

            // FSM.
            public class Fsm
            {
            }
        }

        // ノードとか記憶できるページ.
        public class Param
        {
            // 名前.
            public string Name = "";

            /// <summary>
            /// The setter is private, so only create (by child name) and setup (by prefab) fill
            /// these. requestGrapple copies them into the GrappleParam, and setupMotionTaskCore and
            /// preProcess read the MotionJackFsm from them.
            /// </summary>
            public GameObject enemyMotionJackObj { get; private set;} // 敵側モーションジャックオブジェクト.
            public GameObject playerMotionJackObj { get; private set; } // プレイヤ側モーションジャックオブジェクト.

            /// <summary>
            /// When a prefab is Valid, setup instantiates it and its instance takes the place of
            /// the jack object found by name. A prefab that is not Valid leaves the name-based
            /// object as it is.
            /// </summary>
            public Prefab EnemyJack = new Prefab();
            public Prefab PlayerJack = new Prefab();

            /// <summary>
            /// Creates any configured jack prefabs at the owner and parents them to it. These
            /// replace jack objects found by create.
            /// </summary>
            public void setup(GameObject owner)
            {
                if (EnemyJack.Valid)
                {
                    // Instances are spawned at the owner's position, not at the Param's child
                    // object. A null result from instantiate keeps whatever create already stored.
                    GameObject enemyJack = EnemyJack.instantiate(owner.Transform.Position);
                    if (enemyJack != null)
                    {
                        enemyMotionJackObj = enemyJack;
                        Util.connectParent(owner, enemyMotionJackObj, false);
                    }
                }
                if (PlayerJack.Valid)
                {
                    GameObject playerJack = PlayerJack.instantiate(owner.Transform.Position);
                    if (playerJack != null)
                    {
                        playerMotionJackObj = playerJack;
                        Util.connectParent(owner, playerMotionJackObj, false);
                    }
                }
            }

            /// <summary>
            /// Needs child objects whose names end in "EM" and "PL". Returns null if either is
            /// missing, and a later match overrides an earlier one.
            /// </summary>
            public static Param create(GameObject parent)
            {
                Param param = new Param();
                // Only direct children of the page object are scanned. A name ending in neither
                // "EM" nor "PL" is skipped, and the "EM" test runs first for every child.
                foreach (Transform child in parent.Transform.Children)
                {
                    if (child.GameObject.Name.EndsWith("EM")) param.enemyMotionJackObj = child.GameObject;
                    else if (child.GameObject.Name.EndsWith("PL")) param.playerMotionJackObj = child.GameObject;
                }
                if (param.enemyMotionJackObj == null || param.playerMotionJackObj == null) return null;
                // Name comes from the page object itself. requestGrapple compares
                // RequestParam.paramName against exactly this string.
                param.Name = parent.Name;
                return param;
            }
        }

        // リクエストする時に設定するパラメータ.
        public class RequestParam
        {
            // 掴むターゲットのゲームオブジェクト.
            public GameObject targetObj { get; set; }

            // 使用するパラメータの名前.
            public string paramName { get; set; }

            // 組み技同士の掴みを許可するフラグ.
            public bool isPermitGrappleToGrapple { get; set; }

            // 情報.
            public abstract class StartInfo
            {
                // 非位置補間フラグ.
                public bool isNonePosLerp { get; set; }
            }

            // 自身.
            public class OwnerStartInfo : StartInfo
            {
                // モーションが始まるまで待機フラグ.
                public bool isWaitMotionPlay { get; set; }
            }

            // ターゲット.
            public class TargetStartInfo : StartInfo
            {
                // 遅延開始フラグ.
                public bool isDelayMotionPlay { get; set; }

                // 遅延開始タイプの時のみ作用.何Frameで始めるか.
                public float delayMotionPlayFrame { get; set; }
            }

            // 情報.
            private OwnerStartInfo MyOwnerStartInfo = new OwnerStartInfo();
            private TargetStartInfo MyTargetStartInfo = new TargetStartInfo();
            /// <summary>
            /// These getters return the same instances each time, so callers set the start flags in
            /// place, for example requestParam.targetStartInfo.isDelayMotionPlay = true, before
            /// passing the request.
            /// </summary>
            public OwnerStartInfo ownerStartInfo { get { return MyOwnerStartInfo; } }
            public TargetStartInfo targetStartInfo { get { return MyTargetStartInfo; } }

            // モーション補間時の補間モード.
            public via.motion.InterpolationMode interpolationMode { 
                get { return InterpolationMode; }
                set{ InterpolationMode = value;}
            }
            /// <summary>
            /// WORLD unless the caller changes it. The value goes into
            /// GrappleParam.startInterpolationMode, which setupMotionTaskCore uses as the jack
            /// motion's InterpMode.
            /// </summary>
            private via.motion.InterpolationMode InterpolationMode = via.motion.InterpolationMode.WORLD;

            /// <summary>
            /// IsSlopeAdjust gates initTerrainAdjust, findTerrainAdjust and the axis restore in
            /// endClearAxis. ConstMode picks which character follows the other. IsEndCast gates the
            /// ground sphere cast in endCastRay. All three are copied one to one into the
            /// GrappleParam.
            /// </summary>
            public bool IsSlopeAdjust = true;
            public ConstModeType ConstMode;

            public bool IsEndCast = true;
        }

        // 配列のインデックス.
        public static class Index
        {
            /// <summary>
            /// Used as array slots 0 and 1 by the two-element offset arrays. These fields are
            /// static and writable, so a change affects every grapple.
            /// </summary>
            public static int Target = 0;
            public static int Owner = 1;
        }

        [Description("Null_Offsetのマトリクスを描画")]
        [VolatileDataMember]
        public bool IsDebugDrawMatrix;

        // ノードとか記憶できるページのリスト.
        [DataMember]
        private List<Param> Params = new List<Param>();

        // 組み技実行フラグ.
        public bool isSucceed { get; private set; }

        // 組み技キャンセル受付フラグ.
        public bool isDelayCanceled { get; private set; }
        /// <summary>
        /// Counts up to the player's delay in seconds, as set in startProcess. While it is moving,
        /// the deferred initAdjust in updateProcess waits. endProcess clears it.
        /// </summary>
        private TinyTimer TargetDelayTimer = new TinyTimer();

        // 掴まれモーション操作できるトラック情報.
        // TAG:Track.
        private SequenceTrackObject.EnemyGrappleTrack EnemyGrappleTrack = new SequenceTrackObject.EnemyGrappleTrack();

        // 位置補間処理.
        // TAG:ProcessType.
        private EnemyGrappleBase.PosLerpProcessType PosLerpProcess;
        /// <summary>
        /// End rotation for the target side of the pair. initPosLerpProcess first sets it to a yaw
        /// facing along the horizontal line from the target to this object. findTerrainAdjust and
        /// findSafeSpace then replace or rotate it and copy it into the player's PosLerp.EndRot.
        /// </summary>
        private Quaternion PosLerpTargetEndRot;

        // 掴みリリースボタン推奨のガイド関係.
        private float counterableDispTime = 3.0f;

        // 掴まれ抵抗可能か.
        private float resistableDispTime = 3.0f;

        // 組み技予約フラグ.
        private bool IsReservedToGrapple;

        /// <summary>
        /// Cached in doAwake. getTargetNullOffset reads the highest-weight motion node on layer 0
        /// from it when only this side is in grapple motion.
        /// </summary>
        private Motion MyMotion;

        // 対象のゲームオブジェクト.
        protected GameObject TargetObj;
        /// <summary>
        /// These are set from the GrappleParam in preProcess. cleanTargetReference clears
        /// TargetObj, TargetGrapple and TargetMotionJackFsm, while TargetEquipManager and
        /// TargetOrder keep their values until the next preProcess.
        /// </summary>
        protected GrappleBase TargetGrapple;
        private MotionJackFsm TargetMotionJackFsm;
        protected EquipManager TargetEquipManager;
        protected CharacterOrder TargetOrder;

        /// <summary>
        /// Backing field for isAutoConst. It is only switched by the track data checked in
        /// updateAutoConstOnOff, and it gates the snap in updateAutoConst.
        /// </summary>
        private bool IsAutoConst;
        /// <summary>
        /// Set when the player's motion starts late, so initAdjust runs only after TargetDelayTimer
        /// stops. This keeps the zeroed offsets and the IsAdjust change from being applied while
        /// the player is still waiting.
        /// </summary>
        private bool IsReservedInitAdjust;

        // 自動解除が回っているかどうか.
        private bool IsEndCastRay;
        // IK地形補正が回っているかどうか.
        private bool IsEndClearAxis;
        // タイマー.
        private float Timer;
        /// <summary>
        /// Default blend length in seconds for the slope correction from findTerrainAdjust. A
        /// safe-space search overwrites Timer and TimerTotal with its own duration.
        /// </summary>
        private float TimerMax = 0.3f;
        // 今回の補間時間.
        private float TimerTotal;
        // 地形補正を開始するかどうか.
        private bool TerrainAdjustStart;
        // 適地探しを始めるかどうか.
        private bool FindSafeSpaceStart;
        // 差分.
        private vec3[] DiffPosition = new vec3[2];
        // 加算量.
        [IgnoreDataMember]
        public vec3[] AddPosition = new vec3[2];
        /// <summary>
        /// Both slots are zeroed in initAdjust and again in updateAddition once Timer reaches zero.
        /// AddRotation is only ever reset to identity in this class.
        /// </summary>
        [IgnoreDataMember]
        public Quaternion[] AddRotation = new Quaternion[2];
        // もともと設定されていた軸.
        [IgnoreDataMember]
        public vec3[] OriginalAxisY = new vec3[2];
        // モーション開始時の軸.
        [IgnoreDataMember]
        public vec3 GrappleAxisY = vec3.AxisY;
        /// <summary>
        /// Starts as the target's world matrix in initTerrainAdjust. findTerrainAdjust replaces it
        /// with the slope-aligned facing matrix, and findSafeSpace searches in this frame after
        /// moving its origin to the base position.
        /// </summary>
        private mat4 GrappleMat = mat4.Identity;

        /// <summary>
        /// Cached in initAdjust and used by findTerrainAdjust to save and set the target's root
        /// axis. calcUneven declares a local with the same name that hides this field.
        /// </summary>
        private MovementController targetMovementController;

        // ターゲットマトリクスを使用する.
        public bool isAutoConst
        {
            get
            {
                return this.IsAutoConst;
            }
            protected set
            {
                if (this.IsAutoConst != value)
                {
                    this.IsAutoConst = value;
                }
            }
        }

        /// <summary>
        /// Used twice in requestGrapple: as the behaviour type of the target's event task, and to
        /// fetch the target's GrappleBase for grappleParam.playerGrapple.
        /// </summary>
        protected abstract System.Type getTargetBhvType();

        /// <summary>
        /// A reservation always allows the grapple, even over death or a running event. Being
        /// already in a grapple also allows it, so a new grapple can replace the current one.
        /// </summary>
        public bool canGrapple()
        {
            // 予約済みなら true を返す.
            if (this.IsReservedToGrapple) return true;

            // 死んでたら無理.
            if(CharaStatus != null && (CharaStatus.IsDead || CharaStatus.isHealthZero)) return false;
            // this.isGrappleだけでは無理.
            if (isGrapple) return true;

            // 他のイベントが実行中なら無理.
            if (EventActionController != null && EventActionController.isActive) return false;

            // If none of the earlier cases apply, the grapple is allowed only when no process of
            // this component is running.
            return currentProcess == ProcessType.None;
        }

        // grapple()はplayerより先に実行されるので1fのみリクエストを受け付ける仕組みを作る.
        public void reserveGrapple()
        {
            // The reservation is meant to last one frame. requestGrapple clears it after use
            // whatever the result, and lateUpdate clears it with a warning if no request used it
            // that frame.
            this.IsReservedToGrapple = true;
        }

        public bool isEnd()
        {
            // Also true before any grapple has started, since it only checks that isGrapple is
            // false.
            return isGrapple == false;
        }

        public bool isMoveTargetDelayTimer()
        {
            return TargetDelayTimer.isMove;
        }

        // 組み技のリクエスト.
        public bool requestGrapple(RequestParam requestParam)
        {
            // A false result here, or a paramName with no matching Param, returns false before any
            // task is built. In that case the reservation flag stays set until lateUpdate clears
            // it.
            if(canGrapple() == false) return false;

            // paramListを検索してrequestParamの内容と相違ないかを探す.
            Param findedNodePages = Params.Find(p => { return p.Name == requestParam.paramName; });
            if(findedNodePages == null) return false;

            // データの詰め込み.
            GrappleParam grappleParam = new GrappleParam()
            {
                name = requestParam.paramName,

                enemyObj = GameObject,
                playerObj = requestParam.targetObj,

                enemyMotionJackObj = findedNodePages.enemyMotionJackObj,
                playerMotionJackObj = findedNodePages.playerMotionJackObj,

                isEnemyMotionWait = requestParam.ownerStartInfo.isWaitMotionPlay,
                isPlayerMotionDelay = requestParam.targetStartInfo.isDelayMotionPlay,
                playerDelayMotionFrame = requestParam.targetStartInfo.delayMotionPlayFrame,

                isEnemyNonePosLerp = requestParam.ownerStartInfo.isNonePosLerp,
                isPlayerNonePosLerp = requestParam.targetStartInfo.isNonePosLerp,

                startInterpolationMode = requestParam.interpolationMode,
                isSlopeAdjust = requestParam.IsSlopeAdjust,
                constMode = requestParam.ConstMode,
                isEndCast = requestParam.IsEndCast
            };

            // Both tasks share one GrappleParam instance and the Grapple priority. The first runs
            // this component's own type on the enemy object, and the second runs the target's
            // behaviour type on targetObj.
            EventTask eventTask = new EventTask();
            eventTask.setupTask(new[]{
                EventActionTask.create(
                    requestParam.paramName,
                    EventActionTask.PriorityType.Grapple,
                    this,
                    GameObject,
                    this.GetType(),
                    grappleParam
                    ),
                EventActionTask.create(
                    requestParam.paramName,
                    EventActionTask.PriorityType.Grapple,
                    this,
                    requestParam.targetObj,
                    getTargetBhvType(),
                    grappleParam
                )
            });

            // Set after the tasks are created but before activation, so the processes started by
            // activate can read both grapple components.
            grappleParam.enemyGrapple = this;
            // The "as" cast yields null when the found component is not a GrappleBase. preProcess
            // copies this into TargetGrapple and subscribes to it only when it is not null.
            grappleParam.playerGrapple = requestParam.targetObj.getComponent(getTargetBhvType()) as GrappleBase;
            // The result of activate is returned to the caller unchanged. A failure only logs
            // something when the grapple had been reserved.
            bool result = eventTask.activate();

            if(!result && IsReservedToGrapple) debug.warningLine(string.Format("{0} 予約済みの組み技の再生に失敗しました。", GameObject));

            IsReservedToGrapple = false;

            return result;
        }

        public void endForceGrapple()
        {
            // Does nothing when no grapple is running, so it can be called at any time.
            if(this.isGrapple) this.endGrapple();
        }

        /// <summary>
        /// Each direct child that has both an "EM" and a "PL" child becomes a Param. setup then
        /// runs on every Param, and prefab instances are parented to this object after the scan, so
        /// the new children are never scanned as pages. The three tag handlers are registered after
        /// that.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            MyMotion = GameObject.getComponent<Motion>();

            // param登録.
            foreach (Transform child in GameObject.Transform.Children)
            {
                Param pages = Param.create(child.GameObject);
                if (pages != null) Params.Add(pages);
            }
            Params.ForEach(param => param.setup(GameObject));

            MotionManager.prepareForReference();

            addProcess(processGrappleTutorial);
            addProcess(processGrappleCounterableGuide);
            addProcess(processGrappleResistableGuide);
        }

        public override void lateUpdate()
        {
            // Runs after the frame's requests, so a reservation still set here was never used by
            // requestGrapple.
            base.lateUpdate();

            if(IsReservedToGrapple) 
            {
                 debug.warningLine(string.Format("{0} 組み技を予約していたけどリクエストされなかった。", GameObject));
                IsReservedToGrapple = false;
            }
        }

        // モーションタスクをセットアップ.
        protected override void setupMotionTaskCore(MotionManager.TaskSetting task)
        {
            // Delegateを登録.

            MotionDelegate motionDelegate = createMotionDelegate();

            // The enemy jack object's MotionJackFsm drives this task. The jack motion starts at
            // frame 0 and blends in over 20 frames using the interpolation mode from the request.
            task.Owner = GameObject;
            task.Delegate = motionDelegate;

            // ジャックFSMを登録.
            task.setJackFsm(grappleParam.enemyMotionJackObj.getComponent<MotionJackFsm>());

            // 位置補間モードの設定.
            task.setJackMotionParam(new MotionManager.MotionParam()
            {
                StartFrame = 0.0f,
                InterpFrame = 20.0f,
                InterpMode = grappleParam.startInterpolationMode,
                InterpCurve = 0
            });

            // モーションが始まったら補間処理をしないようにするためにしているっぽい.
            task.TaskStarted += (arg) =>
            {
                // Runs when the task actually starts, so the Null_Offset joint group's
                // interpolation is reset with zero values at that moment and not when the task is
                // set up.
                MotionManager.InterpolationJointGroup.setInterpolation(
                    InterpolationJointGroup.Preset.Layer0_NullOffset,
                    0,
                    0,
                    false
                );
            };
        }

        protected override void preProcess()
        {
            base.preProcess();

            // 情報入れ.
            TargetObj = grappleParam.playerObj;
            TargetGrapple = grappleParam.playerGrapple;
            // getTargetNullOffset later evaluates the Null_Offset pose on this player-side FSM, so
            // the player jack object must carry a MotionJackFsm.
            TargetMotionJackFsm = grappleParam.playerMotionJackObj.getComponent<MotionJackFsm>();
            TargetEquipManager = TargetObj.getComponent<EquipManager>();
            TargetOrder = TargetObj.getComponent<CharacterOrder>();

            // isSucceed becomes true only when the target reports that its event motion has
            // started, through onStartedTargetMotion.
            isSucceed = false;
            isDelayCanceled = false;

            // プレイヤの組み技モーション実行の場合.
            if(TargetGrapple != null)
            {
                // 組み技モーションが変更されたら従いたいので.
                TargetGrapple.StartEventMotionHandler += onStartedTargetMotion;
            }

            // If the enemy waits for its motion, only the blend is prepared here. Otherwise the
            // motion starts now.
            if (grappleParam.isEnemyMotionWait)
            {
                // The motion start is left to later code. Unless the enemy opted out of blending,
                // the blend is set up now over PosLerpInitTime and follows the target's
                // Null_Offset.
                if (grappleParam.isEnemyNonePosLerp == false)
                {
                    initPosLerpProcess(PosLerpInitTime);
                    PosLerpProcess = PosLerpProcessType.ToNullOffsetMove;
                }
            }
            else
            {
                // Without the wait flag the enemy motion starts right away in preProcess, before
                // startProcess runs.
                startMotionTask();
            }
        }

        protected override void startProcess()
        {
            base.startProcess();

            // A delayed player start replaces the default blend. The blend time equals the delay,
            // and initAdjust is held back until the delay timer stops.
            if (grappleParam.isPlayerMotionDelay)
            {
                // The frame delay becomes seconds at the base rate, for example 30 frames at 30
                // fps gives 1 s. The same time is used for the position blend.
                float lerpSec = grappleParam.playerDelayMotionFrame / Application.BaseFps;
                TargetDelayTimer.set(lerpSec, false, TinyTimer.Mode.Up);
                initPosLerpProcess(lerpSec);
                PosLerpProcess = PosLerpProcessType.ToNullOffsetMove;

                // 敵がモーションを変えるまでズレてしまうのでフレーム.
                IsReservedInitAdjust = true;
            }
            else if (grappleParam.isEnemyNonePosLerp == false)
            {
                // In wait mode preProcess has already set up this blend. This call starts it again
                // from the current pose with the same duration.
                initPosLerpProcess(PosLerpInitTime);
                PosLerpProcess = PosLerpProcessType.ToNullOffsetMove;
            }

            // Either initAdjust runs now, or it is deferred to updateProcess. initTerrainAdjust
            // always runs, so the slope state and GrappleMat are saved even while initAdjust
            // waits.
            if (IsReservedInitAdjust == false)
            {
                initAdjust();
            }
            initTerrainAdjust();

            // Re-arms both end operations for this grapple, since their guards stay true after the
            // previous one ended.
            IsEndCastRay = false;
            IsEndClearAxis = false;
        }

        protected override void updateProcess()
        {
            base.updateProcess();

            // 地形補正が回っている場合.
            if (grappleParam.isSlopeAdjust || IsMoveToSafeSpace)
            {
                // プレイヤと敵.
                if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
                {
                    // AddPosition was computed in the previous lateUpdateProcess, so each share is
                    // applied one frame after updateAddition produced it. Only the Target slot
                    // moves this object, and only in PlayerToEnemy mode.
                    vec3 addPos = AddPosition[Index.Target];
                    Quaternion addRot = AddRotation[Index.Target];

                    GameObject.Transform.Position += addPos;
                }
            }

            // The order matters: the blend end is retargeted first, then auto-constraint may
            // switch, and updateAutoConst returns while PosLerp is active, so the snap to
            // Null_Offset starts only after the blend has finished.
            updatePosLerpProcess();
            updateAutoConstOnOff();
            updateAutoConst();

            // The timer is updated before the check below, so initAdjust runs on the same frame
            // the delay ends.
            TargetDelayTimer.update();

            // 掴まれてすぐに位置ずれなどを防ぐために1f遅延させる.
            if (IsReservedInitAdjust && isMoveTargetDelayTimer() == false)
            {
                initAdjust();
                IsReservedInitAdjust = false;
            }

            // Registered every frame, presumably for the collision pass to treat the target as a
            // character.
            HitController.registerOnlyCharacter(TargetObj);

            // findTerrainAdjust runs on the first update after initAdjust and is then disarmed.
            // FindSafeSpaceStart stays set until endProcess, and findSafeSpace limits itself by
            // clearing safeSpaceParam.Active.
            if(TerrainAdjustStart) 
            {
                findTerrainAdjust();
                TerrainAdjustStart = false;
            }

            if (FindSafeSpaceStart)
            {
                findSafeSpace();
            }
        }

        protected override void lateUpdateProcess()
        {
            base.lateUpdateProcess();

            // 加算量を求める.
            updateAddition();
        }

        protected override void endProcess()
        {
            base.endProcess();

            // プレイヤの組み技再生通知停止.
            if(TargetGrapple != null)
            {
                // Unsubscribes the same handler added in preProcess, so a later grapple with
                // another target does not set isSucceed from this one.
                TargetGrapple.StartEventMotionHandler -= onStartedTargetMotion;
            }

            // Clears all per-grapple state. endCastRay and endClearAxis do nothing here if the
            // auto-constraint switch-off already ran them.
            TargetDelayTimer.clear();
            PosLerpProcess = PosLerpProcessType.None;

            endCastRay();
            endClearAxis();
            TerrainAdjustStart = false;
            FindSafeSpaceStart = false;
            IsReservedInitAdjust = false;
        }

        protected override void endLastProcess()
        {
            base.endLastProcess();
            // Target references are cleared only after the base end handling, so
            // base.endLastProcess can still use them.
            cleanTargetReference();
        }

        protected void requestGameOver()
        {
            // Sets the global game-over flag on the GameManager singleton and does nothing else.
            SingletonBehavior<GameManager>.Instance.setGameOverFlag(true);
        }

        /// <summary>
        /// Virtual so subclasses that cache more target data can clear it too. Call the base
        /// version to clear these three references.
        /// </summary>
        protected virtual void cleanTargetReference()
        {
            TargetObj = null;
            TargetGrapple = null;
            TargetMotionJackFsm = null;
        }

        // 上下のデコボコのギャップ.
        public float calcUneven(GameObject targetObj)
        {
            // Both objects are expected to have a MovementController, since the ground axes are
            // read without null checks. Example: self at y 1.2 and target at y 0.9 on matching
            // ground gives 0.3.
            GameObject selfObj = GameObject;
            
            MovementController selfMovementController = selfObj.getComponent<MovementController>();
            MovementController targetMovementController = targetObj.getComponent<MovementController>();

            // Height gap is only measured when both ground normals are within about 25 degrees of
            // each other. Otherwise it is 0.
            float dotVal = vector.dot(selfMovementController.getGroundAxisY(), targetMovementController.getGroundAxisY());
            if(dotVal > 0.9f)
            {
                float deltaHeight = selfObj.Transform.Position.y - targetObj.Transform.Position.y;
                return math.fabsf(deltaHeight);
            }
            return 0;
        }

        // 地形お補正を終了する.
        private void endClearAxis()
        {
            // Restores the owner's root Y axis saved in findTerrainAdjust and the Humanoid slope
            // flag saved in initTerrainAdjust, then turns event gravity back on. The target's axis
            // is not touched here; the auto-constraint switch-off calls the player's own
            // endClearAxis for that.
            if(IsEndClearAxis) return;

            if (MovementController != null)
            {
                if (grappleParam.isSlopeAdjust)
                {
                    MovementController.clrGrappleAxisY(OriginalAxisY[Index.Owner]);

                    Humanoid enemyHumanoid = GameObject.getComponent<Humanoid>();
                    enemyHumanoid.IsSlopeAdjust = SlopeAdjustSave;
                }

                MovementController.isApplyGravityForEvent = true;
            }

            IsEndClearAxis = true;
        }

        // RayCastをして、相手がめり込んでいれば補正をかける.
        private void endCastRay()
        {
            // Only in EnemyToPlayer mode is the enemy pulled back out of terrain. The IsAdjust and
            // interpolation-wait changes below apply in every mode once the guard passes.
            if(grappleParam.isEndCast == false) return;

            if (IsEndCastRay) return;

            CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();
            if (grappleParam.constMode == ConstModeType.EnemyToPlayer)
            {
                vec3 selfPos = GameObject.Transform.Position;
                via.physics.CharacterController targetCharaCont = TargetObj.getComponent<via.physics.CharacterController>();
                vec3 targetPos = targetCharaCont.Position;
                // 少し足元を浮かせる.
                selfPos.y += 0.05f;
                // 少し腰らへんを見る.
                targetPos.y += 1.85f - 0.3f;

                // Rayが当たらないからSphereにした.
                Sphere slopeSphere = new Sphere(new vec3(0f, 0.2f, 0f), 0.2f);

                // The sphere sweeps from the target's raised point at controller y + 1.55 down
                // toward the enemy's feet. On a terrain hit the enemy is placed at the hit
                // position and its controller is warped there. The sphere centre sits 0.2 up with
                // radius 0.2, so its lowest point is at the cast origin.
                if (CollisionSystem.Instance.castSphere(slopeSphere, targetPos, selfPos, ref hitResult, CollisionSystem.Filter.TerrainCheckEnemy, false))
                {
                    GameObject.Transform.Position = hitResult.Position;
                    MovementController.warp();
                }
            }
            if (MovementController != null)
            {
                // Turns IsAdjust back on after initAdjust turned it off for the EnemyToPlayer
                // follower.
                MovementController.IsAdjust = true;
                MovementController.IsCancelInterpolationWait = true;
            }

            IsEndCastRay = true;
        }

        // 位置補間処理の初期化(StartPositon→EndPosition(TargetのnullOffset)).
        private void initPosLerpProcess(float lerpSec)
        {
            // The blend starts with the current pose as its end. In EnemyToPlayer mode,
            // updatePosLerpProcess replaces that end each frame with the target's Null_Offset
            // pose.
            vec3 position = GameObject.Transform.Position;
            Quaternion rotation = GameObject.Transform.Rotation;

            // 自身.
            PosLerp.set(GameObject.Transform, position, rotation, lerpSec);

            // ターゲット.
            vec3 targetPosition = TargetObj.Transform.Position;
            // The end yaw faces along the horizontal vector from the target to this object.
            // findTerrainAdjust may overwrite it with the slope-aligned facing.
            PosLerpTargetEndRot = quaternion.makeRotationAxis(vec3.AxisY, MathEx.xzAngleRad(position - targetPosition));
        }

        // ターゲットのNull_Offset座標を取得する.
        private bool getTargetNullOffset(out vec3 nullOffsetPos, out Quaternion nullOffsetRot)
        {
            // There are two sources. When the target is in grapple motion, its animated
            // Null_Offset local pose is used. When only this side is, the pose is computed from
            // this object's top layer-0 motion node evaluated on the target's jack FSM.
            if(TargetGrapple.isGrappleMotion)
            {
                Joint targetNullOffsetJoint = TargetObj.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
                if (targetNullOffsetJoint != null)
                {
                    vec3 thisPosition = GameObject.Transform.Position;
                    vec3 targetPosition = TargetObj.Transform.Position;

                    // A zero local position counts as no usable Null_Offset yet, so the function
                    // falls through and returns false with identity values.
                    if (targetNullOffsetJoint.LocalPosition != vec3.Zero)
                    {
                        nullOffsetPos = targetNullOffsetJoint.LocalPosition;
                        nullOffsetRot = targetNullOffsetJoint.LocalRotation;

                        return true;
                    }
                }
            }
            else if(isGrappleMotion)
            {
                MotionNodeCtrl motionNode = MyMotion.getHighestWeightMotionNode(0);
                UInt32 bankID = motionNode.MotionBankID;
                UInt32 motionID = motionNode.MotionID;
                float frame = motionNode.Frame;

                return MotionManager.calcWorldPosRot(HumanJoint.Hash.Null_Offset, TargetMotionJackFsm, bankID, 0, motionID, 52u, frame, out nullOffsetPos, out nullOffsetRot);
            }

            nullOffsetPos = vec3.Zero;
            nullOffsetRot = Quaternion.Identity;

            return false;
        }

        // 位置補間処理の更新.
        private void updatePosLerpProcess()
        {
            switch (PosLerpProcess)
            {
            case PosLerpProcessType.None: break;
            case PosLerpProcessType.ToNullOffsetMove:
                {
                    // 位置補間が実行できなくなったら解除する.
                    if (PosLerp.IsActive == false && TargetGrapple.isGrappleMotion &&  TargetGrapple.isMovePosLerp == false)
                    {
                        PosLerpProcess = PosLerpProcessType.None;
                        break;
                    }

                    // For PlayerToEnemy and any other mode, the blend set in initPosLerpProcess
                    // runs unchanged toward the pose it was given.
                    if(grappleParam.constMode != GrappleBase.ConstModeType.EnemyToPlayer)
                    {
                        break;
                    }

                    vec3 nullOffsetPos;
                    Quaternion nullOffsetRot;

                    // targetのnullOffsetのワールド座標軸を取得する.
                    if (getTargetNullOffset(out nullOffsetPos, out nullOffsetRot))
                    {
                        // targetのnullOffsetのポジションを角度を求める.
                        vec3 nullOffsetPosRM = vector.transform(nullOffsetPos, PosLerpTargetEndRot);
                        // targetのnullOffsetの座標にオーナーと歪のないEndPosを求める.
                        vec3 nullOffsetMovedPos = TargetObj.Transform.Position + nullOffsetPosRM;
                        // targetのnullOffsetの回転角度にオーナーと歪のないEndRotを求める.
                        Quaternion nullOffsetMovedRot = quaternion.mul(nullOffsetRot, PosLerpTargetEndRot);

                        PosLerp.set(GameObject.Transform, nullOffsetMovedPos, nullOffsetMovedRot, -1f);
                    }
                }
                break;
            }
        }

        // 自動視線設定の更新.
        private void updateAutoConst()
        {
            // All three conditions must pass: a grapple running, auto-constraint on, and no active
            // blend. The snap then copies the target's Null_Offset world pose onto this object
            // each frame.
            if (isGrapple == false) return;

            if (isAutoConst == false) return;

            if (PosLerp.IsActive) return;
                
            if (grappleParam.constMode == ConstModeType.EnemyToPlayer)
            {
                // Without a target grapple in grapple motion, the Null_Offset is not trusted and
                // this object is left where it is.
                if (TargetGrapple == null || TargetGrapple.isGrappleMotion == false) return;

                Joint targetNullOffsetJoint = TargetObj.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);
                if(targetNullOffsetJoint != null)
                {
                    GameObject.Transform.Position = targetNullOffsetJoint.Position;
                    GameObject.Transform.Rotation = targetNullOffsetJoint.Rotation;
                }
            }
        }

        // 自動視線設定のオンオフ状態の更新.
        private void updateAutoConstOnOff()
        {
            // If the callback runs for several tracks, each set track overwrites the result, so
            // the last one visited decides. Tracks with IsSet false are ignored.
            if (SequenceController == null) return;
            if (isAutoConst)
            {
                bool isOff = false;
                SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers(EnemyGrappleTrack, track => 
                {
                    if (track.IsSet == false) return;

                    isOff = track.AutoConstraintOff;
                });

                if (isOff)
                {
                    // Switching off also runs the end steps at once for both sides, and the guards
                    // keep endProcess from repeating them. The player side runs only when the
                    // target grapple is a PlayerGrappleBase.
                    isAutoConst = false;
                    endCastRay();
                    endClearAxis();

                    if (TargetGrapple != null)
                    {
                        PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
                        if (playerGrapple != null)
                        {
                            playerGrapple.endCastRay();
                            playerGrapple.endClearAxis();
                        }
                    }
                }
            }
            else
            {
                bool isOn = false;
                SequenceController.doSomethingFromHighestWeightTrackObjAtAllLayers(EnemyGrappleTrack, track =>
                {
                    if (track.IsSet == false) return;

                    isOn = track.AutoConstraintOn;
                });

                if (isOn)
                {
                    // Switching on needs no other setup. updateAutoConst starts snapping once any
                    // running blend is done.
                    isAutoConst = true;
                }
            }
        }

        // ターゲットのモーションが始まったら.
        private void onStartedTargetMotion(EventActionTask task, MotionManager.TaskChangeArg arg)
        {
            // This is the only place isSucceed is set, and preProcess resets it for each grapple.
            isSucceed = true;
        }

        // 1f遅らせた後に地形補正する処理.
        private void initAdjust()
        {
            // Arms the one-shot terrain and safe-space searches for the next updateProcess and
            // zeroes all offsets. It then turns off IsAdjust on whichever character follows: the
            // enemy in EnemyToPlayer, the target in PlayerToEnemy.
            TerrainAdjustStart = true;
            FindSafeSpaceStart = true;

            for (int i = 0; i < 2; i++)
            {
                AddPosition[i] = vec3.Zero;
                AddRotation[i] = Quaternion.Identity;
                DiffPosition[i] = vec3.Zero;
            }

            targetMovementController = TargetObj.getComponent<MovementController>();

            switch (grappleParam.constMode)
            {
            case ConstModeType.EnemyToPlayer:
                {
                    if (MovementController != null)
                    {
                        MovementController.IsAdjust = false;
                    }
                }
                break;
            case ConstModeType.PlayerToEnemy:
                {
                    // Assumes the target has a MovementController; the lookup result is used
                    // without a null check.
                    targetMovementController.IsAdjust = false;
                }
                break;
            }
        }

        /// <summary>
        /// Holds the Humanoid slope flag from before the grapple. It is written in
        /// initTerrainAdjust and read back in endClearAxis, both only when isSlopeAdjust is set.
        /// </summary>
        private bool SlopeAdjustSave;

        // 地形補正を初期化.
        private void initTerrainAdjust()
        {
            // The Humanoid's own slope adjustment is turned off for the grapple and its earlier
            // value is saved, so endClearAxis can put it back.
            if (grappleParam.isSlopeAdjust)
            {
                Humanoid enemyHumanoid = GameObject.getComponent<Humanoid>();
                SlopeAdjustSave = enemyHumanoid.IsSlopeAdjust;
                enemyHumanoid.IsSlopeAdjust = false;
            }

            // GrappleMat keeps this value when findTerrainAdjust returns early or finds the two
            // points too close.
            GrappleMat = TargetObj.Transform.WorldMatrix;
        }

        // 地形補正をする処理.
        private void findTerrainAdjust()
        {
            if(grappleParam.isSlopeAdjust == false) return;

            GameObject baseObj = null;
            GameObject moveObj = null;

            // A safe-space base choice wins. Otherwise the character being followed is the base,
            // the target in EnemyToPlayer and the enemy otherwise, and the other one is the
            // character to move.
            if (safeSpaceParam.BaseObject == SafeSpaceParam.BaseObjectType.Player)
            {
                baseObj = TargetObj;
                moveObj = GameObject;
            }
            else if (safeSpaceParam.BaseObject == SafeSpaceParam.BaseObjectType.Enemy)
            {
                baseObj = GameObject;
                moveObj = TargetObj;
            }
            else if (grappleParam.constMode == ConstModeType.EnemyToPlayer)
            {
                baseObj = TargetObj;
                moveObj = GameObject;
            }
            else
            {
                baseObj = GameObject;
                moveObj = TargetObj;
            }

            mat4 baseWorldMat = baseObj.Transform.WorldMatrix;
            mat4 targetMat = baseWorldMat;
            vec3 baseMatPos = MathEx.getPosition(baseWorldMat);

            vec3 BasePosition = vec3.Zero;

            Joint nullOffsetJoint = baseObj.Transform.getJointByHash(HumanJoint.Hash.Null_Offset);

            if(nullOffsetJoint != null && nullOffsetJoint.LocalPosition != vec3.Zero)
            {
                // 目線を真正面に固定させる.
                vec3 movePos = moveObj.Transform.Position;
                // Rebuilds the base matrix to face the moving character horizontally, so the
                // Null_Offset lands in front of the base even if the base was turned away.
                targetMat = MathEx.makeMatrixZY(MathEx.normalize(movePos - baseMatPos), vec3.AxisY, baseMatPos);

                vec3 nullOffsetPos = nullOffsetJoint.LocalPosition;
                Quaternion nullOffsetRot = nullOffsetJoint.LocalRotation;
                BasePosition = MathEx.multiply(targetMat, nullOffsetPos);
            }

            // When safe-space data is active its two offsets replace the Null_Offset point and the
            // base position as the span to sample.
            if (safeSpaceParam.Active)
            {
                BasePosition = MathEx.multiply(targetMat, safeSpaceParam.Offset0);
                baseMatPos = MathEx.multiply(targetMat, safeSpaceParam.Offset1);
            }

            // 距離が違い場合.
            bool isDiffLength = MathEx.lengthSq(baseMatPos - BasePosition) > 0.01f;
            if (isDiffLength)
            {
                // 地形補正のRayCastをするための構造体.
                CollisionSystem.HitResult HitResult = new CollisionSystem.HitResult();

                // ミドルポイントからBPベクトルを求める.
                vec3 mpToBpVector3 = BasePosition - baseMatPos;
                // Direction and length from the base position toward the Null_Offset point. The
                // midpoint between them is the first place the ground is sampled when the normals
                // disagree.
                vec3 normalMpToBpVector3 = MathEx.normalize(mpToBpVector3);
                float mpToBpLength = MathEx.length(mpToBpVector3);
                // BPとミドルポイントの中間を求める.
                vec3 middlePoint = (baseMatPos + BasePosition) * 0.5f;

                // Rayのスタートからゴールの設定.
                vec3 firstPoint;
                vec3 finalPoint;

                // 行き先と帰り地の地形を検知するために求める.
                vec3 mpNormal = vec3.AxisY;
                vec3 firstNormal = vec3.AxisY;
                vec3 finalNormal = vec3.AxisY;
                vec3 centerNormal = vec3.AxisY;

                // OwnerとEnemyのミドルポイントから地面に向かってRayCast.
                firstPoint = baseMatPos;
                finalPoint = firstPoint;
                // Every probe ray runs from 0.5 above to 0.5 below its point, so only ground
                // within half a metre vertically counts. On a miss the normal stays at world up.
                firstPoint.y += 0.5f;
                finalPoint.y += -0.5f;

                if (CollisionSystem.Instance.castRay(firstPoint, finalPoint, ref HitResult, CollisionSystem.Filter.TerrainCheckDefault))
                {
                    mpNormal = HitResult.Normal;
                }

                // BP位置から地面に向かってRayCast.
                firstPoint = BasePosition;
                finalPoint = firstPoint;
                firstPoint.y += 0.5f;
                finalPoint.y += -0.5f;

                if (CollisionSystem.Instance.castRay(firstPoint, finalPoint, ref HitResult, CollisionSystem.Filter.TerrainCheckDefault))
                {
                    firstNormal = HitResult.Normal;
                }

                // ミドルポイントから地面に向かってRayCast.
                float degree = vector.dot(mpNormal, firstNormal);
                vec3 slopeCorrection = vec3.Zero;
                vec3 nowAxisZ = normalMpToBpVector3;
                // Below 0.9 the two ground normals differ by more than about 25 degrees, so the
                // ground is treated as bent between the base and the Null_Offset point. At or
                // above 0.9 no slope correction is made and only the facing axis is rebuilt.
                if (degree < 0.9f)
                {
                    firstPoint = middlePoint;
                    finalPoint = firstPoint;
                    firstPoint.y += 0.5f;
                    finalPoint.y += -0.5f;

                    if (CollisionSystem.Instance.castRay(firstPoint, finalPoint, ref HitResult, CollisionSystem.Filter.TerrainCheckDefault))
                    {
                        centerNormal = HitResult.Normal;
                        // On a hit the midpoint moves onto the ground, so the next sample halfway
                        // to one side is taken from the ground height.
                        middlePoint = HitResult.Position;
                    }

                    int isStart;
                    float Ter1_dot = vector.dot(mpNormal, centerNormal);
                    float Ter2_dot = vector.dot(firstNormal, centerNormal);
                    // Picks the side whose normal is closer to the one at the midpoint, then
                    // samples halfway between that side and the midpoint to find the third normal.
                    if (Ter1_dot > Ter2_dot)
                    {
                        isStart = 0;
                    }
                    else
                    {
                        isStart = 1;
                    }

                    if (isStart == 0)
                    {
                        firstPoint = (BasePosition + middlePoint) * 0.5f;
                    }
                    else
                    {
                        firstPoint = (baseMatPos + middlePoint) * 0.5f;
                    }

                    finalPoint = firstPoint;
                    firstPoint.y += 0.5f;
                    finalPoint.y += -0.5f;

                    if (CollisionSystem.Instance.castRay(firstPoint, finalPoint, ref HitResult, CollisionSystem.Filter.TerrainCheckDefault))
                    {
                        finalNormal = HitResult.Normal;
                    }

                    if (isStart == 0)
                    {
                        // The frame takes the base-side normal as up and the base-to-offset
                        // direction as forward. Its Z axis is that forward tilted to lie along the
                        // base-side slope. The offset side does the same with its own normal.
                        mat4 SM_Matrix = MathEx.makeMatrixYZ(mpNormal, normalMpToBpVector3, default(vec3));
                        nowAxisZ = MathEx.getAxisZ(SM_Matrix);
                        // The correction runs half the base-to-offset length along the
                        // slope-adjusted forward axis. It is negative when starting from the base
                        // side and positive from the offset side, and is halved again when the
                        // centre and final normals agree.
                        slopeCorrection = nowAxisZ * mpToBpLength * -1;
                    }
                    else
                    {
                        mat4 TM_Matrix = MathEx.makeMatrixYZ(firstNormal, normalMpToBpVector3, default(vec3));
                        nowAxisZ = MathEx.getAxisZ(TM_Matrix);
                        slopeCorrection = nowAxisZ * mpToBpLength;
                    }

                    // Example: mpToBpLength 1.0 from the base side gives -1.0 along nowAxisZ, then
                    // -0.5 after this halving. It becomes -0.25 if the centre and final normals
                    // are within the acceptance value.
                    slopeCorrection *= 0.5f;

                    float Ter3_dot = vector.dot(centerNormal, finalNormal);
                    const float acceptanceValue = 0.9f;
                    // Written as !(x < 0.9) so that a NaN dot product also takes the halving
                    // branch.
                    if (!(Ter3_dot < acceptanceValue))
                    {
                        slopeCorrection = slopeCorrection * 0.5f;
                    }
                }

                // The facing matrix keeps world up as its Y reference and uses the forward axis
                // found above. It becomes GrappleMat, and its Y axis is the shared GrappleAxisY
                // for both characters.
                mat4 grappleMat = MathEx.makeMatrixZY(nowAxisZ, vec3.AxisY, default(vec3));
                GrappleMat = grappleMat;
                vec3 grappleAxisY = MathEx.getAxisY(grappleMat);
                GrappleAxisY = grappleAxisY;
                Quaternion q1 = quaternion.makeRotationMatrix(grappleMat);
                mat4 mat2 = matrix.makeRotateY(math.deg2rad(180f)) * grappleMat;
                Quaternion q2 = quaternion.makeRotationMatrix(mat2);

                // Saves both root Y axes before replacing them with the shared grapple axis, so
                // endClearAxis can restore the owner's axis.
                OriginalAxisY[Index.Target] = targetMovementController.getRootAxisY();
                // The owner's original axis is saved only in this branch, and endClearAxis later
                // restores from this slot.
                OriginalAxisY[Index.Owner] = MovementController.getRootAxisY();

                // Both characters get the same root Y axis, so they tilt together for the rest of
                // the grapple.
                MovementController.setGrappleAxisY(GrappleAxisY);
                targetMovementController.setGrappleAxisY(GrappleAxisY);

                // The character used as base gets q1 and the other gets q2, which is q1 turned 180
                // degrees about Y, so the pair ends up facing each other.
                if (TargetObj == baseObj)
                {
                    // The target's end rotation is written into the player's PosLerp right away,
                    // and this object's own blend end gets the opposite facing.
                    PosLerpTargetEndRot = q1;
                    PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
                    // Assumes the target is a PlayerGrappleBase; the result of the cast is used
                    // without a null check.
                    playerGrapple.PosLerp.EndRot = PosLerpTargetEndRot;
                    PosLerp.EndRot = q2;
                }
                else
                {
                    PosLerpTargetEndRot = q2;
                    PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
                    playerGrapple.PosLerp.EndRot = PosLerpTargetEndRot;
                    PosLerp.EndRot = q1;
                }

                // The same correction goes into both slots. updateAddition spreads it over
                // TimerTotal, starting with the TimerMax value set just below.
                DiffPosition[Index.Owner] = slopeCorrection;
                DiffPosition[Index.Target] = slopeCorrection;

                Timer = TimerMax;
                TimerTotal = Timer;
            }
        }

        // 完全に適地を探す場合.
        private void findSafeSpace()
        {
            if (safeSpaceParam.Active == false) return;

            // Clears Active first so the search runs once per grapple, even though updateProcess
            // calls this every frame while FindSafeSpaceStart stays set.
            safeSpaceParam.Active = false;

            // The target's grapple must be a PlayerGrappleBase here, since its flags and blend are
            // written without a check.
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;

            // Setting this on both sides lets updateProcess apply the offsets even when
            // isSlopeAdjust is off.
            IsMoveToSafeSpace = true;
            playerGrapple.IsMoveToSafeSpace = true;

            vec3 basePosition;
            // The base position includes the pending slope correction in DiffPosition, so the
            // search starts where the base will end up and not where it stands now.
            if (safeSpaceParam.BaseObject == SafeSpaceParam.BaseObjectType.Player)
            {
                basePosition = TargetObj.Transform.Position + DiffPosition[Index.Target];
            }
            else if (safeSpaceParam.BaseObject == SafeSpaceParam.BaseObjectType.Enemy)
            {
                basePosition = GameObject.Transform.Position + DiffPosition[Index.Owner];
            }
            else if (grappleParam.constMode == ConstModeType.EnemyToPlayer)
            {
                basePosition = TargetObj.Transform.Position + DiffPosition[Index.Target];
            }
            else
            {
                basePosition = GameObject.Transform.Position + DiffPosition[Index.Owner];
            }

            // The search frame is the slope-aligned facing from findTerrainAdjust, moved to the
            // base position.
            mat4 targetMat = GrappleMat;
            MathEx.setPosition(ref targetMat, basePosition);

            switch (safeSpaceParam.Type)
            {
            case SafeSpaceParam.FindType.Position:
                {
                    // Overwrites Timer set by findTerrainAdjust, so the safe-space duration drives
                    // the blend from here on.
                    Timer = safeSpaceParam.Timer;
                    TimerTotal = Timer;

                    // Each offset is pushed outward by Radius along its own direction before the
                    // search. Example: Offset0 (0, 0, 1) with Radius 0.5 becomes (0, 0, 1.5).
                    vec3 safePosition = Space.findSafePosition(
                        targetMat,
                        safeSpaceParam.Radius,
                        safeSpaceParam.Offset0 + MathEx.normalize(safeSpaceParam.Offset0) * safeSpaceParam.Radius,
                        safeSpaceParam.Offset1 + MathEx.normalize(safeSpaceParam.Offset1) * safeSpaceParam.Radius,
                        safeSpaceParam.FilterInfo
                    );

                    // The gap between the found spot and the base is added on top of any slope
                    // correction already in DiffPosition.
                    vec3 DiffMove = safePosition - basePosition;

                    // Both characters receive the same shift so they keep their spacing as they
                    // move into free space.
                    DiffPosition[Index.Owner] += DiffMove;
                    DiffPosition[Index.Target] += DiffMove;
                }
                break;
            case SafeSpaceParam.FindType.Direction:
                {
                    Timer = safeSpaceParam.Timer;
                    TimerTotal = Timer;

                    bool reverse = false;
                    Quaternion directionRot = Space.findSafeDirection(
                        targetMat,
                        safeSpaceParam.Radius,
                        safeSpaceParam.Offset0,
                        safeSpaceParam.Offset1,
                        safeSpaceParam.SpreadAngle,
                        safeSpaceParam.FilterInfo,
                        ref reverse,
                        -1
                    );

                    // Only the follower gets a new blend: the enemy in PlayerToEnemy and the
                    // player otherwise. An existing blend is reused, with only its end rotation
                    // changed below.
                    if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
                    {
                        if (isMovePosLerp == false)
                        {
                            // Starts a blend to the current pose only when none is running, so the
                            // EndRot written below has an active blend to rotate toward.
                            PosLerp.set(GameObject.Transform, GameObject.Transform.Position, GameObject.Transform.Rotation, Timer);
                        }
                    }
                    else
                    {
                        if (playerGrapple.isMovePosLerp == false)
                        {
                            playerGrapple.PosLerp.set(TargetObj.Transform, TargetObj.Transform.Position, TargetObj.Transform.Rotation, Timer);

                        }
                    }
                    // Applies the found turn on top of the end rotations already set by
                    // findTerrainAdjust, and copies the target's result to the player's blend.
                    PosLerpTargetEndRot = directionRot * PosLerpTargetEndRot;
                    PosLerp.EndRot = directionRot * PosLerp.EndRot;
                    playerGrapple.PosLerp.EndRot = PosLerpTargetEndRot;
                }
                break;
            case SafeSpaceParam.FindType.DirectionAndPosition:
                {
                    Timer = safeSpaceParam.Timer;
                    TimerTotal = Timer;

                    bool reverse = false;
                    Quaternion directionRot = Space.findSafeDirection(
                        targetMat,
                        safeSpaceParam.Radius,
                        safeSpaceParam.Offset0,
                        safeSpaceParam.Offset1,
                        safeSpaceParam.SpreadAngle,
                        safeSpaceParam.FilterInfo,
                        ref reverse,
                        -1 
                    );

                    // The position search is skipped when the direction search returns reverse. In
                    // that case only the rotation is applied.
                    if(reverse == false)
                    {
                        // The position search uses the search frame turned by the found rotation,
                        // so free space is sought in the new facing.
                        Quaternion mpMatrix = directionRot * MathEx.getRotation(targetMat);
                        mat4 finalMat = MathEx.makeMatrixTRS(basePosition, mpMatrix, vec3.One);
                        vec3 safePosition = Space.findSafePosition(
                            finalMat,
                            safeSpaceParam.Radius,
                            safeSpaceParam.Offset0 + MathEx.normalize(safeSpaceParam.Offset0) * safeSpaceParam.Radius,
                            safeSpaceParam.Offset1 + MathEx.normalize(safeSpaceParam.Offset1) * safeSpaceParam.Radius,
                            safeSpaceParam.FilterInfo
                        );

                        vec3 DiffMove = safePosition - basePosition;

                        DiffPosition[Index.Owner] += DiffMove;
                        DiffPosition[Index.Target] += DiffMove;
                    }

                        if (grappleParam.constMode == ConstModeType.PlayerToEnemy)
                        {
                            if (isMovePosLerp == false)
                            {
                                PosLerp.set(GameObject.Transform, GameObject.Transform.Position, GameObject.Transform.Rotation, Timer);
                            }
                        }
                        else
                        {
                            if (playerGrapple.isMovePosLerp == false)
                            {
                                playerGrapple.PosLerp.set(TargetObj.Transform, TargetObj.Transform.Position, TargetObj.Transform.Rotation, Timer);

                            }
                        }
                    // The found turn is applied whether or not the position search ran.
                    PosLerpTargetEndRot = directionRot * PosLerpTargetEndRot;
                    PosLerp.EndRot = directionRot * PosLerp.EndRot;
                    playerGrapple.PosLerp.EndRot = PosLerpTargetEndRot;
                }
                break;
            }
        }

        // 加算量.
        private void updateAddition()
        {
            // Blends DiffPosition in over TimerTotal seconds: each frame adds DiffPosition * (dt /
            // TimerTotal), and the last frame adds only the remaining Timer / TimerTotal, so the
            // per-frame parts sum to exactly DiffPosition. Example: TimerMax 0.3, dt 0.1 gives
            // three frames of one third each. Once Timer reaches zero, all offsets are reset so
            // nothing keeps being applied.
            if(Timer > 0.0f)
            {
                float dt = Application.ElapsedSecond;
                float moveRate = 0.0f;
                // Example with uneven frames: TimerTotal 0.3 and dt 0.25 give a rate of about
                // 0.833 and leave Timer at 0.05. The next frame takes the else branch with 0.05 /
                // 0.3, about 0.167, so the rates add up to 1.
                if(Timer > dt)
                {
                    // Divides by the duration Timer was last set to, so the whole of DiffPosition
                    // is applied in total.
                    moveRate = dt / TimerTotal;
                    Timer -= dt;
                }
                else
                {
                    moveRate = Timer / TimerTotal;
                    Timer = 0.0f;
                }

                AddPosition[Index.Target] = DiffPosition[Index.Target] * moveRate;
                AddPosition[Index.Owner] = DiffPosition[Index.Owner] * moveRate;
            }
            else
            {
                // AddPosition is zeroed here, so a stale share is never applied again once the
                // blend time is over.
                AddPosition[Index.Target] = vec3.Zero;
                AddRotation[Index.Target] = Quaternion.Identity;
                DiffPosition[Index.Target] = vec3.Zero;

                AddPosition[Index.Owner] = vec3.Zero;
                AddRotation[Index.Owner] = Quaternion.Identity;
                DiffPosition[Index.Owner] = vec3.Zero;
            }
        }

        // レジスト関数.
        //========================================================================================================================.

        // プレイヤが攻撃でレジストしたかどうか.
        protected bool checkPlayerResistAttack(int layerIndex)
        {
            // Returns false when the target grapple is not a PlayerGrappleBase, so a non-player
            // target can never resist.
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
            if (playerGrapple != null)
            {
                return playerGrapple.checkResistAttack(layerIndex);
            }
            return false;
        }

        // プレイヤがガードでレジストしたかどうか.
        protected bool checkPlayerResistGuard(int layerIndex)
        {
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
            if (playerGrapple != null)
            {
                return playerGrapple.checkResistGuard(layerIndex);
            }
            return false;
        }

        // プレイヤが左にスティックを入力しているかどうか.
        // stickForceThreshold : スティックの入力値(左:-1.0f、右1.0f)の閾値.
        // leftAngleOffset : 左以外にもいけるようにオフセットを追加する.
        protected bool isPlayerStickResistLeft(float stickForceThreshold = 0.5f, float leftAngleOffset = 45f)
        {
            // Three things must hold: the player's resist is enabled, the left stick is requested,
            // and its force is at least the threshold. With the defaults the local direction must
            // lie between 45 and 135 degrees.
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
            if (playerGrapple != null)
            {
                if (playerGrapple.isResistEnable())
                {
                    var commander = playerGrapple.Commander;
                    if (commander.isRequested(Command.CommonID.LStick))
                    {
                        bool isForce = commander.getStickForce(Command.CommonID.LStick) >= stickForceThreshold;

                        // 指定した角度内ならレジストモーションを舞う.
                        bool isAngle = (commander.getStickDirectionLocal(Command.CommonID.LStick) >= (90 - leftAngleOffset))
                            && (commander.getStickDirectionLocal(Command.CommonID.LStick) <= (90 + leftAngleOffset));

                        return isForce && isAngle;
                    }
                }
            }
            return false;
        }

        // プレイヤが右にスティックを入力しているかどうか.
        // stickForceThreshold : スティックの入力値(左:-1.0f、右1.0f)の閾値.
        // rightAngleOffset : 右以外にもいけるようにオフセットを追加する.
        protected bool isPlayerStickResistRight(float stickForceThreshold = 0.5f, float rightAngleOffset = 45f)
        {
            // Mirrors the left check: with the defaults the local stick direction must lie between
            // -135 and -45 degrees.
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
            if (playerGrapple != null)
            {
                if (playerGrapple.isResistEnable())
                {
                    var commander = playerGrapple.Commander;
                    if (commander.isRequested(Command.CommonID.LStick))
                    {
                        bool isForce = commander.getStickForce(Command.CommonID.LStick) >= stickForceThreshold;

                        // 指定した角度内ならレジストモーションを舞う.
                        bool isAngle = (commander.getStickDirectionLocal(Command.CommonID.LStick) >= (-90 - rightAngleOffset))
                            && (commander.getStickDirectionLocal(Command.CommonID.LStick) <= (-90 + rightAngleOffset));

                        return isForce && isAngle;
                    }
                }
            }
            return false;
        }

        // プレイヤが上にスティックを入力しているかどうか.
        // stickForceThreshold : スティックの入力値(左:-1.0f、右1.0f)の閾値.
        // upAngleOffset : 上以外にもいけるようにオフセットを追加する.
        protected bool isPlayerStickResistUp(float stickForceThreshold = 0.5f, float upAngleOffset = 45f)
        {
            // The window is centred on 0: with the defaults any local direction from -45 to 45
            // degrees counts as up.
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
            if (playerGrapple != null)
            {
                if (playerGrapple.isResistEnable())
                {
                    var commander = playerGrapple.Commander;
                    if (commander.isRequested(Command.CommonID.LStick))
                    {
                        bool isForce = commander.getStickForce(Command.CommonID.LStick) >= stickForceThreshold;

                        // 指定した角度内ならレジストモーションを舞う.
                        bool isAngle = math.abs(commander.getStickDirectionLocal(Command.CommonID.LStick)) <= upAngleOffset;

                        return isForce && isAngle;
                    }
                }
            }
            return false;
        }

        // プレイヤの左スティック左右入力値を取得する.
        protected float getPlayerLStickHorizontal()
        {
            // Unlike the resist checks, this does not test isResistEnable. It returns 0 when the
            // target is not a player grapple or the axis was not requested.
            PlayerGrappleBase playerGrapple = TargetGrapple as PlayerGrappleBase;
            if (playerGrapple != null)
            {
                var commander = playerGrapple.Commander;
                if (commander.isRequested(Command.CommonID.LStickHorizontal))
                {
                    return commander.getStickValue(Command.CommonID.LStickHorizontal);
                }
            }
            return 0;
        }

        // Jack両方に対してbool値を設定する.
        protected void setBoolToJackFsmBoth(UInt32 hash, bool bValue, UInt32 layerIndex = 0)
        {
            // The same variable is written to this side's jack FSM and to the target's.
            // TargetGrapple must be set, which holds from preProcess until cleanTargetReference.
            setBoolToJackFsmVariable(hash, bValue, layerIndex);
            TargetGrapple.setBoolToJackFsmVariable(hash, bValue, layerIndex);
        }

        // ターゲットのJackに対してbool値を設定する.
        protected void setBoolToJackFsmTargetOnly(UInt32 hash, bool bValue, UInt32 layerIndex = 0)
        {
            TargetGrapple.setBoolToJackFsmVariable(hash, bValue, layerIndex);
        }

        protected bool? getBoolFromJackFsm(UInt32 hash, UInt32 layerIndex = 0)
        {
            // The getters read only this side's motion FSM and return the nullable result
            // unchanged.
            return MotionManager.getBoolFromMotionFsmVariable(hash, layerIndex);
        }

        // Jack両方に対してfloat値を設定する.
        protected void setFloatToJackFsmBoth(UInt32 hash, float fValue, UInt32 layerIndex = 0)
        {
            setFloatToJackFsmVariable(hash, fValue, layerIndex);
            TargetGrapple.setFloatToJackFsmVariable(hash, fValue, layerIndex);
        }

        protected float? getFloatFromJackFsm(UInt32 hash, UInt32 layerIndex = 0)
        {
            return MotionManager.getFloatFromMotionFsmVariable(hash, layerIndex);
        }

        // Jack両方に対してint値を設定する.
        protected void setIntegerToJackFsmBoth(UInt32 hash, Int32 iValue, UInt32 layerIndex = 0)
        {
            setIntegerToJackFsmVariable(hash, iValue, layerIndex);
            TargetGrapple.setIntegerToJackFsmVariable(hash, iValue, layerIndex);
        }

        protected int? getIntegerFromJackFsm(UInt32 hash, UInt32 layerIndex = 0)
        {
            return MotionManager.getIntegerFromMotionFsmVariable(hash, layerIndex);
        }

        //========================================================================================================================.

        // タグハンドラ情報コールバック.
        //========================================================================================================================.

        // 掴まれ抵抗可能ガイドのモーションタグ処理.
        protected void processGrappleResistableGuide(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(EnemyHash.Tag.GrappleResistableGuide);

            param.Enter = arg =>
            {
                // The hint shows only while the global counter is 3 or less. The counter goes up
                // only when the tutorial actually opened and the chapter is not Chapter1, so in
                // Chapter1 the hint can appear again every time.
                int value = GameManager.getFsmGlobalIntValue(EnemyVariablesHash.getString(EnemyVariablesHash.Tag.BATTLE_ResistableForGrapple));
                if (value <= 3)
                {
                    if(SingletonBehavior<MenuManager>.Instance.openTutorial_OneLine(
                        EnemyMessage.getId(EnemyMessage.Tag.ResistableForGrapple),
                        resistableDispTime) != null)
                    {
                        if(SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.Chapter1)
                            GameManager.setFsmGlobalIntValue(EnemyVariablesHash.getString(EnemyVariablesHash.Tag.BATTLE_ResistableForGrapple), value + 1);
                    }
                }
            };
            // Empty Run: the tag acts only when it is entered.
            param.Run = arg =>
            {
            };
        }

        // 掴みリリースボタン推奨のモーションタグ処理.
        protected void processGrappleCounterableGuide(MotionDelegate.AddTagHandlerParam param)
        {
            param.Hashes.Add(EnemyHash.Tag.GrappleCounterableGuide);

            param.Enter = arg =>
            {
                // A player holding LiquidBomb in the right hand gets a separate hint with its own
                // counter.
                if (TargetEquipManager.equipWeaponIdRight == WeaponID.LiquidBomb)
                {
                    // The bomb hint keeps its own global counter, so it is limited apart from the
                    // plain counter hint in the else branch.
                    int value = GameManager.getFsmGlobalIntValue(EnemyVariablesHash.getString(EnemyVariablesHash.Tag.BATTLE_CounterableBombForGrapple));
                    if (value <= 3)
                    {
                        if(SingletonBehavior<MenuManager>.Instance.openTutorial_OneLine(
                            EnemyMessage.getId(EnemyMessage.Tag.CounterableBombForGrapple),
                            counterableDispTime) != null)
                        {
                            if(SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.Chapter1)
                                GameManager.setFsmGlobalIntValue(EnemyVariablesHash.getString(EnemyVariablesHash.Tag.BATTLE_CounterableBombForGrapple), value + 1);
                        }
                    }
                }
                else
                {
                    int value = GameManager.getFsmGlobalIntValue(EnemyVariablesHash.getString(EnemyVariablesHash.Tag.BATTLE_CounterableForGrapple));
                    if (value <= 3)
                    {
                        if(SingletonBehavior<MenuManager>.Instance.openTutorial_OneLine(
                            EnemyMessage.getId(EnemyMessage.Tag.CounterableForGrapple),
                            counterableDispTime) != null)
                        {
                            if(SingletonBehavior<GameManager>.Instance.CurrentChapter != GameManager.ChapterNo.Chapter1)
                                GameManager.setFsmGlobalIntValue(EnemyVariablesHash.getString(EnemyVariablesHash.Tag.BATTLE_CounterableForGrapple), value + 1);
                        }
                    }
                }
            };

            param.Run = arg =>
            {
            };
        }

        // 組み技チュートリアルのモーションタグ処理.
        protected void processGrappleTutorial(MotionDelegate.AddTagHandlerParam param)
        {
            // Only the hash and an empty Run are registered, so this tag triggers no action in
            // this class.
            param.Hashes.Add(EnemyHash.Tag.GrappleTutorial);

            param.Run = arg =>
            {
            };
        }
        //========================================================================================================================.

    }
}
