/*
 * Runs the per-frame decisions for one Em3600 enemy and holds the shared state its goals and
 * actions read and change. doAwake caches sibling components. doStart subscribes two navigation
 * callbacks, arms the door timer and the zone timer, and turns on portal position info. Each
 * doUpdate snapshots the mode, then updates side-step and attack-interval values while a target
 * exists, then zone tracking, then the phase. The navigation callbacks raise one-frame flags for
 * vertical edges, up/down areas and door narrowing, and updateAfter clears or unwinds them. Nested
 * info classes keep lazily built lists of world points taken from the AIWorldBlackBoard.
 */
using via.navigation;
using via;
using via.navigation.map;
using System.Collections.Generic;
using app.AI;
using via.attribute;
using app.Em3600;
using app.AI.CommonGoal;
using app.Em3600.Action;
using app.Em3600.Goal;
using static app.Em3600.Action.Attack;
using static app.Em3600.Action.Appear;

namespace app
{
/// <summary>
/// Em3600系の思考ルーチン
/// </summary>
[MenuCategory("Behavior/Enemy/Em3600/")]
public class Em3600Think : EnemyThinkBase
{
    #region フィールド

    //--- データ ---
    // ThinkState.
    [DataMember]
    private app.Em3600.ThinkState CurrentThinkType;

    // 現在の脚の状態.
    [DataMember]
    private LegState CurrentLegState;

    // Mode.
    [DataMember]
    private Mode CurrentMode;

    // 1フレ前のMode.
    private Mode OneFrameBeforeMode;

    // 以前のMode.
    private Mode BeforeMode;

    // このインスタンスが動作するNavMeshのリソース名
    [DataMember]
    private string NormalModeMapName = "";

    // このインスタンスが動作するNavMeshのリソース名
    [DataMember]
    private string WallModeMapName = "";

    // 移動地点.
    private via.vec3 MoveTargetPos;

    /// <summary>
    /// Only updatePhaseCheck changes this, and only forward: Generate, Sneak, Angry, Mix, Last. Its
    /// starting value comes from data, and no setter is exposed.
    /// </summary>
    [DataMember]
    private Phase CurrentPhase;
    /// <summary>
    /// Armed on the first Angry frame. When it finishes, or the mode is Damage, the phase moves to
    /// Mix.
    /// </summary>
    private TinyTimer AngryTimer = new TinyTimer();
    /// <summary>
    /// Overwritten with the directive's AngryEndTime before the timer is armed, so 60 is only a
    /// starting value.
    /// </summary>
    private float AngryTime = 60.0f;
    /// <summary>
    /// Counts up and is reset each time a Door node is crossed. While it runs, the narrow-walk
    /// blend heads to 1. Once it finishes, the shrunken controller radius is restored.
    /// </summary>
    private TinyTimer DoorNearTimer = new TinyTimer();
    static private readonly float DoorNearTime = 1.0f;
    /// <summary>
    /// Controller radius applied while passing a door. updateAfter restores
    /// OriginalControllerRadius once DoorNearTimer completes.
    /// </summary>
    static private readonly float SmallRadius = 0.4f;

    // 変数系.
    private VerticalEdgeNodes CurrentVerticalEdgeNodes = new VerticalEdgeNodes();              //! 近い垂直エッジのNodeたち.
    /// <summary>
    /// Each info object is created once per instance and handed out by reference through the
    /// read-only properties below, so goals and actions change this same state.
    /// </summary>
    private SideStepActionInfo CurrentSideStepActionInfo = new SideStepActionInfo();            //!< 横ステップの情報.
    private AttackIntervalInfo CurrentAttackIntervalInfo = new AttackIntervalInfo();            //! 攻撃間隔の情報.
    private ExistZoneInfo CurrentExistZoneInfo = new ExistZoneInfo();                          //! 存在ゾーン情報.
    private MotherHoleInfo CurrentMotherHoleInfo = new MotherHoleInfo();                       //! マザーホールの情報.
    private MotherWallInfo CurrentMotherWallInfo = new MotherWallInfo();                       //! マザーWallの情報.
    private MotherUpDownObjInfo CurrentUpDownObjInfo = new MotherUpDownObjInfo();                          //! 上下オブジェクト.
    private MotherGrappleZoneInfo CurrentMotherGrappleZoneInfo = new MotherGrappleZoneInfo();   //! グラップルゾーンの情報.

    // キャッシュしてるやつ.
    //--- オブジェクト系 ---.
    private C03_3SoftSceneSurveillance MySoftSceneSurveillance = null;
    /// <summary>
    /// These component caches are filled in doAwake and used by the setters and update methods from
    /// then on.
    /// </summary>
    private NavigationSurface MyNavi;
    private DamageController MyDamageController;
    /// <summary>
    /// Fetched as Em3600Status but kept through the interface. updatePhaseCheck sets IsMenace on
    /// it, and zone tracking reads isOccluded from it.
    /// </summary>
    private IEm3600Status MyStatus;
    /// <summary>
    /// Filled on first access to myTargetStatus while Target is set.
    /// </summary>
    private IPlayerStatus MyTargetStatus;
    private MotionManager MyMotionManager;
    private Em3600ActionController MyAction;
    private Humanoid MyHumanoid;
    private MovementController MyMovement;

    /// <summary>
    /// Filled on first access to currentAIMap. If findAIMap returns null, every later access
    /// searches again.
    /// </summary>
    private AIMap CurrentAIMap = null;
    /// <summary>
    /// True while the door radius is applied. It stops changeRadius from being called again for
    /// every Door node, and it gates the restore in updateAfter.
    /// </summary>
    private bool IsChangeSmallRadius = false;

    // Debug.
    [VolatileDataMember]
    private bool DebugDispExistZone = false;
    [VolatileDataMember]
    private bool DebugDispWallPointLinks = false;
    [VolatileDataMember]
    public bool DebugNotSneak = false;
    [VolatileDataMember]
    public bool DebugNotAppear = false;
    [VolatileDataMember]
    public Em3600.Action.GrappleAttack.Type TestGrappleAttackType = 0;
    #endregion

    #region プロパティ
    // 移動処理の一時持ち場所.
    public via.vec3 moveTargetPos
    {
        set { MoveTargetPos = value; }
        get { return MoveTargetPos; }
    }

    // 利用するドア.
    public DoorPush useDoor { set; get; }

    // このフレームでModeが変わったか.
    public bool IsChangeMode
    {
        // OneFrameBeforeMode is copied at the start of doUpdate (after base.doUpdate). A different
        // mode assigned after that copy reads as a change until the next doUpdate copies it again.
        get { return currentMode != OneFrameBeforeMode; }
    }

    // 地上と壁での挙動を切り替えるのに利用したい.
    protected override bool isUseNavigationCorrect
    {
        // In Wall mode navigation correction reads false whatever the base holds. The setter
        // writes only the base value, so it shows again after leaving Wall.
        get { return base.isUseNavigationCorrect && (currentMode != Mode.Wall); }
        set { base.isUseNavigationCorrect = value; }
    }

    public Em3600Directive currentDirective
    {
        // Cast with as, so this is null when the base directive is of another type.
        get { return battleDirectiveBase as Em3600Directive; }
    }

    public app.Em3600.ThinkState currentThinkState
    {
        set { CurrentThinkType = value; }
        get { return CurrentThinkType; }
    }

    public LegState currentLegState
    {
        set
        {
            // 変更前の方向による反転.
            if (value == LegState.FourLegRev)
            {
                // Ties the sign of SubAdjustOffset.z to the leg state. FourLegRev makes a positive
                // z negative, and every other state makes a negative z positive. Example: z = 0.3
                // going to FourLegRev becomes -0.3; going back to TwoLeg gives 0.3. A zero z is
                // left alone. MyMovement must already be cached by doAwake.
                if (MyMovement.SubAdjustOffset.z > 0)
                {
                    via.vec3 vec = MyMovement.SubAdjustOffset;
                    vec.z = -vec.z;
                    MyMovement.SubAdjustOffset = vec;
                }
            }
            // 変更管理：Rev→それ以外、左向くモーション方向へ変換.
            else
            {
                if (MyMovement.SubAdjustOffset.z < 0)
                {
                    via.vec3 vec = MyMovement.SubAdjustOffset;
                    vec.z *= -1;
                    MyMovement.SubAdjustOffset = vec;
                }
            }
            CurrentLegState = value;
        }
        get { return CurrentLegState; }
    }

    public Mode currentMode
    {
        set
        {
            // BeforeMode takes the old value on every assignment, even when the new mode is the
            // same, so setting the same mode twice makes beforeMode equal the current mode.
            BeforeMode = CurrentMode;
            CurrentMode = value;
            if (CurrentMode == Mode.Wall)
            {
                // Wall mode stops the movement controller's rotation updates and gravity. Every
                // other mode turns both back on.
                MyMovement.IsUpdateRotation = false;
                MyMovement.IsUseGravity = false;
            }
            // 移動レイヤーに戻してもOK.
            else
            {
                MyMovement.IsUpdateRotation = true;
                MyMovement.IsUseGravity = true;
            }
        }
        get { return CurrentMode; }
    }
    public Mode beforeMode
    {
        get { return BeforeMode; }
    }

    public Phase currentPhase
    {
        get { return CurrentPhase; }
    }

    // NavMeshのリソース名.
    public string normalModeMapName
    {
        get { return NormalModeMapName; }
    }

    public string wallModeMapName
    {
        get { return WallModeMapName; }
    }

    public via.navigation.NavigationSurface myNavi
    {
        get { return MyNavi; }
    }

    public C03_3SoftSceneSurveillance mySoftSceneSurveillance
    {
        set { MySoftSceneSurveillance = value; }
        get
        {
            // When the cache is empty, this logs an error, searches the current scene and keeps
            // the first component found. If none exists it returns null, and each later access
            // logs and searches again.
            if (MySoftSceneSurveillance == null)
            {
                via.debug.errorLine("Em3600でmySoftSceneSurveillanceがNULLでした！！！");
                // キャッシュし直す.
                var softSeenSurvs = via.SceneManager.CurrentScene.findComponents<C03_3SoftSceneSurveillance>();
                if (softSeenSurvs.Length > 0)
                {
                    via.debug.errorLine("Em3600でmySoftSceneSurveillanceがNULLだったので取得し直しました");
                    MySoftSceneSurveillance = softSeenSurvs[0];
                }
            }
            return MySoftSceneSurveillance;
        }
    }

    public IPlayerStatus myTargetStatus
    {
        get
        {
            // Looked up only once while a target is set. Later accesses return the cached status.
            if ((Target != null) && (MyTargetStatus == null))
            {
                MyTargetStatus = Util.getCharacterStatus<IPlayerStatus>(Target);
            }
            return MyTargetStatus;
        }
    }

    public via.navigation.AIMap currentAIMap
    {
        get
        {
            if (CurrentAIMap == null)
            {
                CurrentAIMap = AIUtil.findAIMap();
            }
            return CurrentAIMap;
        }
    }

    // 便利情報系.
    public VerticalEdgeNodes currentVerticalEdgeNodes { get { return CurrentVerticalEdgeNodes; } }
    /// <summary>
    /// These getters return the held instances themselves, not copies.
    /// </summary>
    public AttackIntervalInfo currentAttackIntervalInfo { get { return CurrentAttackIntervalInfo; } }
    public SideStepActionInfo currentSideStepActionInfo { get { return CurrentSideStepActionInfo; } }
    public ExistZoneInfo currentExistZoneInfo { get { return CurrentExistZoneInfo; } }
    public MotherHoleInfo currentMotherHoleInfo { get { return CurrentMotherHoleInfo; } }
    public MotherWallInfo currentMotherWallInfo { get { return CurrentMotherWallInfo; } }
    public MotherUpDownObjInfo currentUpDownObjInfo { get { return CurrentUpDownObjInfo; } }
    public MotherGrappleZoneInfo currentMotherGrappleZoneInfo { get { return CurrentMotherGrappleZoneInfo; } }

    /// <summary>
    /// Cleared in doStart. This file only reads and clears it here.
    /// </summary>
    public bool IsFirstDiscovery { set; get; } = false;
    public bool IsForceWarpEnable
    {
        // True once the target has stayed long enough in one zone. Example: with WarpTimeSec 10,
        // an accumulated 10.0 seconds gives true. The time grows only in Normal mode (see
        // updateZoneCheck), and it always compares against the Normal mode parameter.
        get { return CurrentExistZoneInfo.targetInCurrentExistZoneTime >= currentDirective.NormalModeParam.WarpTimeSec; }
    }
    #endregion

    #region メソッド

    protected override void doAwake()
    {
        base.doAwake();
        // Every cache used by the property setters and the update methods is taken from the same
        // GameObject here.
        MyNavi = GameObject.getComponent<NavigationSurface>();
        MyStatus = Util.getCharacterStatus<Em3600Status>(GameObject);
        MyMovement = GameObject.getComponent<MovementController>();
        MyDamageController = GameObject.getComponent<DamageController>();
        MyMotionManager = GameObject.getComponent<MotionManager>();
        MyAction = GameObject.getComponent<Em3600ActionController>();
        MyHumanoid = GameObject.getComponent<Humanoid>();
    }

    protected override void doStart()
    {
        base.doStart();

        // デリゲート.
        var handle = navigation.delegateHandle;
        // Both callbacks stay subscribed for the component's life and are removed in doOnDestroy.
        handle.NavigationAttributesNotifyDelegate += aroundAttribute;
        navigation.aroundVerticalEdgeNotifyDelegate += aroundVerticalEdge;

        // 生成時、ゾーンも決める.
        DoorNearTimer.set(DoorNearTime, false, TinyTimer.Mode.Up);
        // The door timer counts up and is armed before any Door node can reset it.
        // setupExistZoneInfo puts the zone stop timer in its finished state, so time in the
        // target's zone can accumulate from the first frame.
        CurrentExistZoneInfo.setupExistZoneInfo(currentDirective);
        IsFirstDiscovery = false;

        // ポテンシャル値内に波紋情報もほしいので.
        navigation.isUsePotalPosInfo = true;
    }

    protected override void doUpdate()
    {
        base.doUpdate();
        // This copy is what IsChangeMode compares against for the rest of the frame.
        OneFrameBeforeMode = CurrentMode;

        // 攻撃間隔のチェック.
        if (Target)
        {
            // Runs only while a target exists. Without one, both thresholds stay frozen and none
            // of the attack interval timers advance, because updateAttackInterval is their only
            // updater.
            CurrentSideStepActionInfo.updateAimedCheck(currentDirective, currentMode, myTargetStatus);
            CurrentAttackIntervalInfo.updateAttackInterval(currentDirective, currentMode);
        }

        // ゾーンチェック.
        bool isDebugDisp = false;
        // Always passes false for debug display. The zone check runs even without a target, so the
        // owner's own zone keeps updating.
        CurrentExistZoneInfo.updateZoneCheck(GameObject, Target, currentMode, MyStatus, isDebugDisp);

        // 各種フェーズと強制遷移のチェック.
        updatePhaseCheck();
    }

    protected override void doOnDestroy()
    {
        base.doOnDestroy();

        // Removes the two callbacks added in doStart, checking first for a handle and a non-null
        // delegate.
        if((navigation.delegateHandle != null))
        {
            if(navigation.delegateHandle.NavigationAttributesNotifyDelegate != null)
            {
                navigation.delegateHandle.NavigationAttributesNotifyDelegate -= aroundAttribute;
            }
            if(navigation.aroundVerticalEdgeNotifyDelegate != null)
            {
                navigation.aroundVerticalEdgeNotifyDelegate -= aroundVerticalEdge;
            }
        }
    }

    // ゴール達を決める.
    protected override void setupGoals()
    {
        // Basic goals are picked with FirstScore and interrupt goals with HighScore. GoalUpdater
        // is bound to this think before any goal is added.
        base.setupGoals();
        GoalUpdater.setup(this);
        // 基本ラインは優先度順. すべて通ればOK.
        GoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

        // ノーマルモードライン
        GoalUpdater.addBasicGoal(new UnDiscovery());                        //! 認識前行動.
        // 割り込み行動に関する.
        GoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.HighScore;
        GoalUpdater.addInterruptGoal(new OrderSneakSet());                  //! 待機
        GoalUpdater.addInterruptGoal(new OmakeModeDiscovery());              //! おまけ
        GoalUpdater.addInterruptGoal(new Discovery());                      //! 発見.
    }

    // visionSensorの情報を使って、ターゲットの更新.
    protected override void updateTarget()
    {
        // Only the newest vision node is checked. When it is sensed and tagged Player, it becomes
        // the target. Otherwise the current target is left as it is, not cleared.
        var sensorNode = visionSensor.findNewestNode();
        if ((sensorNode != null) && sensorNode.IsSensed && (sensorNode.Target.Tag == "Player"))
        {
            setTarget(sensorNode.Target, EnemyThinkBase.ReasonType.Outer);
        }
    }

    protected override void updateAfter()
    {
        // After base.updateAfter, this ends the one-frame flags set by the navigation callbacks
        // and advances the door narrowing.
        base.updateAfter();

        // ステップのためのフラグのクリア.
        CurrentVerticalEdgeNodes.clear();
        // The vertical edge clear resets only its flag and keeps the last nodes. This clear resets
        // the climb and descend flags but leaves currentUpDownObj.
        CurrentUpDownObjInfo.clear();

        // Hack. ドアのくだりを寄りでもいけるようにする.
        {
            // The blend runs only when the motion has an fNarrowWalk variable and either it is
            // above zero or DoorNearTimer has not finished. After it reaches 0 with the timer
            // done, nothing more is written.
            System.Nullable<float> fNarrowWalk = MyMotionManager.getFloatFromMotionVariable(Em3600Hash.Variables.fNarrowWalk);
            float value = 0.0f;

            // 収束.
            if(fNarrowWalk.HasValue && (!(0.0f >= fNarrowWalk) || (!DoorNearTimer.isOver)))
            {
                if(DoorNearTimer.isMove)
                {
                    // The goal is 1 while the door timer is moving, otherwise 0.
                    value = 1.0f;
                }

                // The blend factor is twice the frame time, capped at 1. Example: at 0.016 s the
                // value moves 3.2% of the way to its goal each frame; a frame of 0.5 s or longer
                // jumps straight to it.
                float remap = MathEx.clamp01(via.Application.ElapsedSecond * 2.0f);
                // 収束.
                float lerp = via.math.lerp(fNarrowWalk.Value, value, remap);
                MyMotionManager.setFloatToMotionVariable(Em3600Hash.Variables.fNarrowWalk, lerp);
            }

            // タイム確認.
            if(DoorNearTimer.checkUpdate() && IsChangeSmallRadius)
            {
                // checkUpdate is the left operand, so it is called every frame whether or not the
                // radius is shrunk. The original radius comes back only once it reports completion
                // while the small radius is in use.
                IsChangeSmallRadius = false;
                MyMovement.changeRadius(0.5f, MyMovement.OriginalControllerRadius, 0.0f);
            }
        }
    }

    /// <summary>
    /// The type argument is ignored. TwoLeg gets TwoLegMove, and both FourLeg and FourLegRev get
    /// FourLegMove. Each move goal carries an IsNavUpdate evaluator and is wrapped in the Em3600
    /// MoveToTarget.
    /// </summary>
    public override AI.CommonGoal.MoveToTarget getMoveToGoal(uint type = 0)
    {
        MoveBehaviorBase move = null;
        if ((currentLegState == LegState.TwoLeg))
        {
            move = new Em3600.Goal.TwoLegMove();
        }
        else
        {
            move = new Em3600.Goal.FourLegMove();
        }
        move.evaluation.addEvaluator(new Em3600.Evaluator.IsNavUpdate());
        return new Em3600.Goal.MoveToTarget() { moveGoal = move };
    }

    /// <summary>
    /// Makes at most one phase step per call, comparing normalized health strictly below each rate
    /// from the directive. Example: with SneakToAngryHealthRate 0.7, health 0.69 moves Sneak to
    /// Angry and sets IsMenace. Even if a hit drops health to 0.1, Angry still needs its timer or
    /// Damage mode before Mix, and Last waits one more frame after that.
    /// </summary>
    private void updatePhaseCheck()
    {
        Em3600Directive directive = currentDirective;
        float normalizedHealth = MyDamageController.normalizedHealth;

        switch (currentPhase)
        {
            // 召喚されるんで、基本的にいかない.
            case Phase.Generate:
                // Generate moves to Sneak only when health falls below GenerateToSneakHealthRate.
                if (directive.MyCommonParam.GenerateToSneakHealthRate > normalizedHealth)
                {
                    CurrentPhase = Phase.Sneak;
                }
                break;

            // ギミック進行中.
            case Phase.Sneak:
                if (directive.MyCommonParam.SneakToAngryHealthRate > normalizedHealth)
                {
                    CurrentPhase = Phase.Angry;
                    MyStatus.IsMenace = true;
                }
                break;

            // 強制キレさせ → 残機数の範囲できれる.  解除条件としては残機数の確認.
            case Phase.Angry:
                // Arms the timer on entering Angry, or again if it is already finished, using the
                // directive's AngryEndTime.
                if ((!AngryTimer.isSet) || (AngryTimer.isOver))
                {
                    {
                        // 最初の一回でタイマー設定.
                        AngryTime = directive.MyCommonParam.AngryEndTime;
                        AngryTimer.set(AngryTime, false, TinyTimer.Mode.Up);
                    }
                }
                // Angry ends when the timer completes or the mode is Damage. The mode is sent back
                // to Normal only if it was Last, and the angry effect is stopped either way.
                if (AngryTimer.checkUpdate() || (currentMode == Mode.Damage))
                {
                    CurrentPhase = Phase.Mix;
                    if (currentMode == Mode.Last)
                    {
                        currentMode = Mode.Normal;
                    }
                    MyAction.finishAngryEffect();
                }
                break;

            // 怒りが落ち着く期間 : 残機数の確認.
            case Phase.Mix:
                // Mix goes to Last once health drops below LastModeHealthRate, and IsMenace is
                // raised again.
                if (directive.MyCommonParam.LastModeHealthRate > normalizedHealth)
                {
                    CurrentPhase = Phase.Last;
                    MyStatus.IsMenace = true;
                }
                break;

                // このフェーズなし.
                case Phase.Last:
                // Last is final. No step leaves it.
                break;

            default:
                break;
        }

    }

    /**
     * @brief 自身のONの情報を確認する.
     * @return 存在しているならTrue.
     */
    public bool isSensedTarget()
    {
        // True only when a target is set and the vision sensor has an in-sight node for it.
        if (Target != null)
        {
            if (visionSensor.findInsightNode(Target) != null)
            {
                return true;
            }
        }
        return false;
    }

    /**
     * @brief AttributeのNodeをまたいだタイミングで、属性を持っている場合に影響をもたせる.
     */
    private bool aroundAttribute(NavigationInfo navInfo, NodeInfo nodeInfo)
    {
        // お邪魔する場合は、上下関連へ.
        if (nodeInfo.hasAttribute("LinkUpDown") && navigation.isUsePotalPosInfo)
        {
            // A LinkUpDown node starts a scan of the upcoming portal positions, which doStart
            // enables. The resulting climb and descend flags last until updateAfter clears them.
            currentUpDownObjInfo.checkUpDownArea(GameObject, navigation.currentPotalPosInfo);
        }

        // Door対応.
        if (nodeInfo.hasAttribute("Door"))
        {
            // Every Door node restarts the door timer, so narrowing lasts DoorNearTime past the
            // last door node. The radius is shrunk only on the first node.
            DoorNearTimer.reset();
            if(!IsChangeSmallRadius)
            {
                IsChangeSmallRadius = true;
                MyMovement.changeRadius(0.5f, SmallRadius, 0.0f);
            }
        }

        // Always returns true, whatever attributes were found.
        return true;
    }

    /**
     * @brief 垂直エッジのNodeをまたいだタイミングで、垂直エッジのノードたちを記録する.
     */
    private bool aroundVerticalEdge(NodeInfo prevNode, NodeInfo nextNode)
    {
        // 垂直エッジをまたいだ時、そのエッジNodeとたちを記録する.
        CurrentVerticalEdgeNodes.setNode(prevNode, nextNode);

        // Always returns true. The recorded nodes stay readable until the next crossing replaces
        // them.
        return true;
    }

    #region 便利系情報クラス

    /**
    * @brief   垂直エッジの情報.
    */
    public class VerticalEdgeNodes
    {
        //! 垂直エッジの近くにいるか.
        private bool IsNearVerticalEdge = false;
        //! 垂直エッジのPrevのNode.
        private NodeInfo PrevNode = null;
        //! 垂直エッジのNextのNode.
        private NodeInfo NextNode = null;

        public bool isNearVerticalEdge { get { return IsNearVerticalEdge; } }
        public NodeInfo prevNode { get { return PrevNode; } }
        public NodeInfo nextNode { get { return NextNode; } }

        /// <summary>
        /// Raises the near flag and stores both nodes of the crossed edge.
        /// </summary>
        public void setNode(NodeInfo prevNode, NodeInfo nextNode)
        {
            IsNearVerticalEdge = true;
            PrevNode = prevNode;
            NextNode = nextNode;
        }

        public void clear()
        {
            // Only lowers the flag. prevNode and nextNode keep pointing at the last edge crossed.
            IsNearVerticalEdge = false;
        }
    }

    /**
    * @brief   横ステップの条件.
    */
    public class SideStepActionInfo
    {
        //! 向かれたことによる回避率での、横回避のしきい値.
        private float AimAvoidanceThreshold = 0.0f;

        /// 横ステップ可能か.
        public bool IsCanSideStep
        {
            get
            {
                // The threshold is clamped to 0..100 in updateAimedCheck, so this is true only
                // when it sits at the top. The setter does not clamp, so a value set above 100
                // also reads true.
                if (100.0f <= AimAvoidanceThreshold) return true;
                return false;
            }
        }

        /// 横ステップしきい値を変更.
        public float sideStepThreshold
        {
            get { return AimAvoidanceThreshold; }
            set
            {
                AimAvoidanceThreshold = value;
            }
        }

        /// 向き直ったときのステップしきい値を変更.
        public void updateAimedCheck(Em3600Directive currentDirective, Mode currentMode, IPlayerStatus targetStatus)
        {
            // 現在の方向性の取得
            Em3600Directive.SideStepConditionParam sideStepParam = null;
            // Only Normal and Last have side-step parameters. Any other mode zeroes the threshold,
            // and the null parameter below zeroes it again.
            switch (currentMode)
            {
                case Mode.Normal:
                    sideStepParam = currentDirective.NormalModeParam.SideStepParam;
                    break;
                case Mode.Last:
                    sideStepParam = currentDirective.LastModeParam.SideStepParam;
                    break;
                default:
                    // 他のモードは一応すべてクリアしておく.
                    AimAvoidanceThreshold = 0.0f;
                    break;
            }

            bool isTargetAim = false;
            if (targetStatus != null)
            {
                // With no target status the target counts as not aiming, so the threshold falls.
                isTargetAim = targetStatus.IsAim;
            }

            // 横ステップのための数値加減算.
            float totalAdd = 0.0f;
            if ((sideStepParam != null) && sideStepParam.IsUse)
            {
                if (isTargetAim)
                {
                    // Aiming adds the rate times frame time, and not aiming subtracts the other
                    // rate. Example: Add 40 at 0.02 s gives +0.8 per frame, reaching 100 from 0
                    // after 2.5 seconds of aiming; Sub 20 gives -0.4 per frame.
                    totalAdd += sideStepParam.SideStepThresholdAdd * via.Application.ElapsedSecond;
                }
                else
                {
                    totalAdd -= sideStepParam.SideStepThresholdSub * via.Application.ElapsedSecond;
                }
            }
            else
            {
                // A missing or disabled parameter resets the threshold to zero instead of letting
                // it decay.
                AimAvoidanceThreshold = 0.0f;
            }

            AimAvoidanceThreshold += totalAdd;
            // Keeps the threshold within 0..100 after every update.
            AimAvoidanceThreshold = via.math.clamp(AimAvoidanceThreshold, 0.0f, 100.0f);
        }
    }

    /**
     * @brief   攻撃の間隔の情報.
     */
    public class AttackIntervalInfo
    {
        //! 攻撃がランダムでない際に攻撃可能な回数を減らすインターバル時間.
        private TinyTimer AttackIntervalThresholdSubIntervaTimer = new TinyTimer();
        //! 通常攻撃の攻撃間隔のインターバル.
        private TinyTimer NormalAttackIntervalTimer = new TinyTimer();
        //! 掴み攻撃の攻撃間隔のインターバル.
        private TinyTimer GrappleAttackIntervalTimer = new TinyTimer();
        //! 地上攻撃の攻撃間隔のインターバル.
        private TinyTimer GroundAttackIntervalTimer = new TinyTimer();
        //! 壁攻撃の攻撃間隔のインターバル.
        private TinyTimer WallAttackIntervalTimer = new TinyTimer();
        //! ドロップ攻撃の攻撃間隔のインターバル.
        private TinyTimer DropGrappleIntervalTimer = new TinyTimer();

        //! < 攻撃間隔のしきい値(攻撃可能な値).
        private float AttackIntervalThreshold = 0.0f;
        //! アクセス：攻撃方や見え方で攻撃を可能とするしきい値.
        public bool IsCanAttackInterval
        {
            get
            {
                // True when the threshold is 100 or more. add and set do not clamp, so values
                // above 100 or below 0 stay until decay begins.
                if (100.0f <= AttackIntervalThreshold) return true;
                return false;
            }
        }

        //! アクセス：攻撃間隔のしきい値(攻撃可能な値).
        public float attackIntervalThreshold
        {
            get
            {
                return AttackIntervalThreshold;
            }
        }

        //! アクセス：通常攻撃の攻撃間隔のインターバル.
        public TinyTimer normalAttackIntervalTimer { get { return NormalAttackIntervalTimer; } }
        //! アクセス：掴み攻撃の攻撃間隔のインターバル.
        public TinyTimer grappleAttackIntervalTimer { get { return GrappleAttackIntervalTimer; } }
        //! アクセス：地上攻撃の攻撃間隔のインターバル.
        public TinyTimer groundAttackIntervalTimer { get { return GroundAttackIntervalTimer; } }
        //! アクセス：壁攻撃の攻撃間隔のインターバル.
        public TinyTimer wallAttackIntervalTimer { get { return WallAttackIntervalTimer; } }
        //! アクセス：ドロップ攻撃の攻撃間隔のインターバル.
        public TinyTimer dropGrappleIntervalTimer { get { return DropGrappleIntervalTimer; } }

        //! 攻撃間隔のしきい値を加算する.
        public void addAttackIntervalThreshold(float add, Em3600Directive currentDirective, Mode currentMode)
        {
            // プロパティを使う
            float total = attackIntervalThreshold + add;
            // Adds to the current value and goes through set, so each add also restarts the decay
            // delay.
            setAttackIntervalThreshold(total, currentDirective, currentMode);
        }

        //! 攻撃間隔のしきい値を設定する.
        public void setAttackIntervalThreshold(float value, Em3600Directive currentDirective, Mode currentMode)
        {
            // Stores the value as given and restarts the decay delay. The delay uses
            // ThresholdSubIntervalSec from the Last parameters in Last mode and from Normal
            // otherwise.
            AttackIntervalThreshold = value;
            float time = currentDirective.NormalModeParam.AttackHitInterval.ThresholdSubIntervalSec;
            if (currentMode == Mode.Last) time = currentDirective.LastModeParam.AttackHitInterval.ThresholdSubIntervalSec;
            AttackIntervalThresholdSubIntervaTimer.set(time, false, TinyTimer.Mode.Up);
        }

        //! 攻撃間隔のチェック.
        public void updateAttackInterval(Em3600Directive currentDirective, Mode currentMode)
        {
            // パラメータを取る.
            Em3600Directive.AttackHitIntervalParam param = currentDirective.NormalModeParam.AttackHitInterval;
            // As in set, the Last mode parameters replace the Normal ones.
            if (currentMode == Mode.Last) param = currentDirective.LastModeParam.AttackHitInterval;

            // Decay starts only after the delay timer finishes. Example: Sub 10 at 0.05 s removes
            // 0.5 per frame, so a threshold of 100 drops below 100 on the first decay frame and
            // attacks close at once. A missing or disabled parameter zeroes it instead.
            if (AttackIntervalThresholdSubIntervaTimer.isOver)
            {
                // 徐々に死んでいく.
                {
                    // 攻撃可能回数を下げていく処理.
                    if (param != null && param.IsUse)
                    {
                        AttackIntervalThreshold -= param.AttackIntervalThresholdSub * via.Application.ElapsedSecond;
                    }
                    else
                    {
                        AttackIntervalThreshold = 0.0f;
                    }
                    AttackIntervalThreshold = via.math.clamp(AttackIntervalThreshold, 0.0f, 100.0f);
                }
            }
            // 時間の更新.
            AttackIntervalThresholdSubIntervaTimer.update();
            // All interval timers advance here, whether or not decay ran. doUpdate calls this only
            // while a target exists.
            NormalAttackIntervalTimer.update();
            GrappleAttackIntervalTimer.update();
            GroundAttackIntervalTimer.update();
            WallAttackIntervalTimer.update();
            DropGrappleIntervalTimer.update();
        }
    }
    // 動的に変わる対象の現在Zone or 所属 の割合.
    public class ExistZoneInfo
    {
        /// <summary>
        /// -1 until the CharacterExistManager first reports the owner. After that it keeps the last
        /// zone found, even when later lookups fail.
        /// </summary>
        private int CurrentMineExistZoneNo = -1;  //! 自身が現在いるZoneNo.
        /// <summary>
        /// Also starts at -1. IsSameTargetExistZone treats 0 as unknown.
        /// </summary>
        private int CurrentTargetExistZoneNo = -1;  //! 存在しているぽいターゲット中心のゾーンNo.
        private float TargetInCurrentExistZoneTime = 0.0f;  //! ターゲットが、このゾーンにいる時間.
        /// <summary>
        /// When finished, time in the target's zone may accumulate. While running, only the timer
        /// advances.
        /// </summary>
        private TinyTimer TargetExistZoneTimeAddIntervalTimer = new TinyTimer();  //! 時間加算を止めるタイマー.
        //! abstract:ターゲットが、このゾーンにいる時間.
        public float targetInCurrentExistZoneTime
        {
            get { return TargetInCurrentExistZoneTime; }
        }
        //! abstract:自身の現在いるゾーンNo.
        public int currentMineExistZoneNo
        {
            get { return CurrentMineExistZoneNo; }
        }
        //! abstract:対象の現在いるゾーンNo.
        public int currentTargetExistZoneNo
        {
            get { return CurrentTargetExistZoneNo; }
        }

        //! 最初の情報を持たせておく.
        public void setupExistZoneInfo(Em3600Directive currentDirective)
        {
            // Armed with WarpTimeStopSec and then forced to finished, so accumulation is not held
            // back at start.
            TargetExistZoneTimeAddIntervalTimer.set(currentDirective.NormalModeParam.WarpTimeStopSec, false, TinyTimer.Mode.Up);
            TargetExistZoneTimeAddIntervalTimer.forceOver();
        }

        //! 各種ゾーン関連の情報を更新で算出.
        public void updateZoneCheck(GameObject owner, GameObject target, Mode currentMode, IEm3600Status myStatus, bool isDebugDisp)
        {
            // Without the manager nothing is updated, including the resets below.
            if (SingletonBehavior<CharacterExistManager>.Instance == null) return;

            // 初回の同士の場合、自身の居場所.
            {
                var unit = SingletonBehavior<CharacterExistManager>.Instance.getExistUnit(owner);
                if (unit != null)
                {
                    // 1回でもあったら入れる.
                    CurrentMineExistZoneNo = unit.zoneGroupNo;
                }
            }

            if (target != null)
            {
                var unit = SingletonBehavior<CharacterExistManager>.Instance.getExistUnit(target);
                if (unit != null)
                {
                    // A change of the target's zone zeroes the accumulated time. Zone 0 only logs
                    // a trace.
                    var beforeTargetZone = CurrentTargetExistZoneNo;
                    CurrentTargetExistZoneNo = unit.zoneGroupNo;

                    // 値が異なる場合、自身のいる場所で分岐する.
                    if (beforeTargetZone != CurrentTargetExistZoneNo)
                    {
                        // 違う場合、時間の値を0にしてやり直す.
                        TargetInCurrentExistZoneTime = 0.0f;

                        // デバッグ：所属エリアが見つからない.
                        if (CurrentTargetExistZoneNo == 0)
                        {
                            via.debug.traceLine("[Em3600]Targetの所属ゾーンが0になりました　想定外のCharacterExistZoneが置かれている可能性があります");
                        }
                    }
                    // 同じ場合、隠れてるときは処理を行わない.
                    else
                    {
                        // const以外.
                        if(currentMode == Mode.Normal)
                        {
                            // While the target stays in the same zone, time accumulates only in
                            // Normal mode with the stop timer finished. Otherwise, in Normal mode,
                            // the stop timer is advanced. Other modes change neither.
                            if (TargetExistZoneTimeAddIntervalTimer.isOver)
                            {
                                TargetInCurrentExistZoneTime += via.Application.ElapsedSecond;
                            }
                            else
                            {
                                // 加算用のタイマー更新.
                                TargetExistZoneTimeAddIntervalTimer.update();
                            }
                        }
                    }
                }
            }

            // 自分がターゲットが存在するゾーンにいる際は、存在の判定を0にリセット.
            if (CurrentMineExistZoneNo == CurrentTargetExistZoneNo)
            {
                // Sharing the target's zone zeroes the time every frame. This includes both zone
                // numbers still being -1.
                TargetInCurrentExistZoneTime = 0.0f;
            }

            if(!myStatus.isOccluded)
            {
                // Resets the stop timer on each frame the owner is not occluded, so accumulation
                // again waits for it. The timer is advanced only by the Normal-mode same-zone
                // branch above.
                TargetExistZoneTimeAddIntervalTimer.reset();
            }
        }
        //! ターゲットの存在のカウントをリセット.
        public void clearTargetExistZoneTime()
        {
            // Zeroes the accumulated time and resets the stop timer.
            TargetInCurrentExistZoneTime = 0.0f;
            TargetExistZoneTimeAddIntervalTimer.reset();
        }

        //! 同じエリアNoを持っているなら、true.
        public bool IsSameTargetExistZone(GameObject target, MotherHolePoint hole = null)
        {
            // Target状態を見る.
            if (target)
            {
                int mineNo = CurrentMineExistZoneNo;
                // A hole with an AreaNo above zero stands in for the owner's zone.
                if((hole != null) && (hole.AreaNo > 0))
                {
                    mineNo = hole.AreaNo;
                }

                // 完全に0は不明.
                if((mineNo == 0) || (CurrentTargetExistZoneNo == 0))
                {
                    // Only 0 counts as unknown. The starting -1 is compared like any other number.
                    return false;
                }
                else if (mineNo == CurrentTargetExistZoneNo)
                {
                    return true;
                }
            }

            return false;
        }

        //! 特定のエリアにいるか.
        public bool IsExistTargetInSpecifiedNoZone(int areaNo)
        {
            // Exact comparison with the target's last known zone. Unlike IsSameTargetExistZone, 0
            // is not special-cased.
            if(areaNo == CurrentTargetExistZoneNo)
            {
                return true;
            }

            return false;
        }
    }

    // マザーホールの情報.
    public class MotherHoleInfo
    {
        public enum HoleType
        {
            Hide,
            Appear,
            Sneak
        }

        private List<MotherHolePoint> MotherHoleList = null;
        public MotherHolePoint currentAppearHole { set; get; } = null;
        public MotherHolePoint currentSneakHole { set; get; } = null;
        public MotherHolePoint currentSneakAttackHole { set; get; } = null;
        public List<MotherHolePoint> motherHoleList
        {
            get
            {
                // Rebuilt whenever it is null or empty, from every blackboard action object that
                // carries a MotherHolePoint. It stays as it was if the blackboard is absent.
                if((MotherHoleList == null) || (MotherHoleList.Count <= 0))
                {
                    if (SingletonBehavior<AIWorldBlackBoard>.Instance != null)
                    {
                        // AIWorldBlackBoardにあるすべての場所を拾ってきて、その中にアクセス先が入ってたら返答する.
                        var actionList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList((obj) =>
                        {
                            return obj.getComponent<MotherHolePoint>() != null;
                        });
                        MotherHoleList = actionList.ConvertAll((obj) =>
                        {
                            return obj.getComponent<MotherHolePoint>();
                        });
                    }
                }
                return MotherHoleList;
            }
        }
        //! 自身のところから一番近い型のマザーホールを返す.
        public MotherHolePoint getNearSelectTypeHole(GameObject target, HoleType type, int targetZoneNo = -1)
        {
            // Filters by type and zone only, then keeps the hole with the smallest squared
            // distance to target. The first hole seeds the search, and on equal distance the
            // earlier hole stays.
            var list = getSelectTypeHoleList(type, null, targetZoneNo);
            if (list == null || list.Count == 0) return null;

            float nearDist = MathEx.sq(float.MaxValue);
            MotherHolePoint nearHole = null;

            foreach (var hole in list)
            {
                // 適当に入れておく処理.
                if (nearHole == null)
                {
                    nearHole = hole;
                    nearDist = MathEx.distanceSq(target, hole.GameObject);
                    continue;
                }

                float dist = MathEx.distanceSq(target, hole.GameObject);
                if(dist < nearDist)
                {
                    nearHole = hole;
                    nearDist = dist;
                }
            }
            return nearHole;
        }

        //! 指定した種類のマザーホールをランダムに返す.
        public MotherHolePoint getSelectTypeRandomHole(HoleType type, MotherHolePoint exceptionHole = null, int targetZoneNo = -1, bool isOutCamera = false)
        {
            var list = getSelectTypeHoleList(type, null, targetZoneNo, isOutCamera);
            if (list == null || list.Count == 0) return null;

            // Picks an index with getRandI over 0 to Count - 1 from the filtered list. Null means
            // no hole qualified.
            return list[Util.getRandI(0, (list.Count - 1))];
        }

        //! 指定したタイプの出現可能マザーホールを配列で返す.
        public List<MotherHolePoint> getSelectTypeHoleList(HoleType type, MotherHolePoint exceptionHole = null, int targetZoneNo = -1, bool isOutCamera = false)
        {
            // Reads through the property, so the cache is built on demand before filtering.
            var list = motherHoleList;
            List<MotherHolePoint> retList = new List<MotherHolePoint>();

            // すべて利用不可の場合は、NULLを返す.
            int zoneNo = targetZoneNo;
            bool listEnableFlag = false;

            // いるZoneNo指定の方を実装.
            retList = list.FindAll((hole) =>
            {
                // NULLのListは返さないことにしておく.  かつ、リストが存在しているかのチェック.
                if (hole == null) return false;
                // Set once any non-null hole is seen, before any other test. It tells an all-null
                // or empty list apart from one with no matches.
                listEnableFlag = true;

                // エリアNoの指定があって、そのエリアNoに要素があわなければ停止.
                if (zoneNo > 0)
                {
                    // A zone number of 0 or below matches every hole. A positive one must equal
                    // the hole's AreaNo.
                    if (zoneNo != hole.AreaNo)
                        return false;
                }

                // そもそも同じならば、対象外とする.
                if (hole == exceptionHole) return false;

                // 対象の種類であるか.
                if (!checkHoleType(hole, type)) return false;

                // カメラの範囲外にいるかのチェック
                if(isOutCamera)
                {
                    // With isOutCamera set, a hole passes only if a CameraManager exists and
                    // reports the hole's position outside the view, using margins of 1.5 and 1.5.
                    // Without a manager no hole passes.
                    if (SingletonBehavior<CameraManager>.Instance != null)
                    {
                        // カメラの範囲外!
                        if (!SingletonBehavior<CameraManager>.Instance.isInCameraView(hole.GameObject.Transform.Position, 1.5f, 1.5f, false))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return true;
                }

                return false;
            });

            // 誰もいない判定なら、キャッシュしてるやつをクリアする.
            if (!listEnableFlag)
            {
                // Empties the cache when no non-null hole was seen, so the next property read
                // reloads it.
                motherHoleList.Clear();
            }

            return retList;
        }

        private bool checkHoleType(MotherHolePoint hole, HoleType type)
        {
            // A hole fits a type only when that use is enabled and its list for that type has
            // entries.
            switch(type)
            {
                // 各種利用可能とList要素が存在するかのチェック.
                case HoleType.Hide:     return (hole.IsUseHide && (hole.HideList.Count > 0));
                case HoleType.Appear:   return (hole.IsUseAppear && (hole.AppearList.Count > 0));
                case HoleType.Sneak:    return (hole.IsUseSneak && (hole.SneakList.Count > 0));

                default:                return false;
            }
        }
    }
    // マザーWallの情報.
    public class MotherWallInfo
    {
        private List<MotherWallPoint> MotherWallPointList = null;
        public MotherWallPoint currentWallTargetPoint { set; get; } = null;
        public MotherWallPoint.LinkInfo currentWallLinkInfo { set; get; } = null;
        public MotherWallPoint oldWallTargetPoint { set; get; } = null;

        public List<MotherWallPoint> motherWallPointList
        {
            get
            {
                // Built only while null. Unlike the hole list, an empty list is returned as it is.
                if (MotherWallPointList == null)
                {
                    if (SingletonBehavior<AIWorldBlackBoard>.Instance != null)
                    {
                        // AIWorldBlackBoardにあるすべての場所を拾ってきて、その中にアクセス先が入ってたら返答する.
                        var actionList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList((obj) =>
                        {
                            return obj.getComponent<MotherWallPoint>() != null;
                        });
                        MotherWallPointList = actionList.ConvertAll((obj) =>
                        {
                            return obj.getComponent<MotherWallPoint>();
                        });
                    }
                }
                return MotherWallPointList;
            }
        }

        public vec3 currentTargetWallUpNormal { get; set; }
        public vec3 currentTargetWallDownNormal { get; set; }

        /**
         * @brief 対象の近くにある壁ポイントを返す
         */
        public MotherWallPoint getNearWallPoint(GameObject target, int targetZoneNo = -1, MotherWallPoint exceptionWallPoint = null)
        {
            // Skips null points, points in another zone when a zone above 0 is given, and the
            // excluded point. It then keeps the nearest remaining point by squared distance to
            // target, and on equal distance the earlier one stays.
            var list = motherWallPointList;
            if (list == null || list.Count == 0) return null;

            MotherWallPoint nearPoint = null;
            float nearDist = MathEx.sq(float.MaxValue);
            int zoneNo = targetZoneNo;
            bool listEnableFlag = false;

            foreach (var wall in list)
            {
                // 利用不可.
                if (wall == null) continue;
                listEnableFlag = true;

                // Zoneのチェック.
                if (zoneNo > 0)
                {
                    if (zoneNo != wall.areaNo) continue;
                }

                if (wall == exceptionWallPoint) continue;

                // ターゲットから自分が出ている場合はダメ.
                var targetN = MathEx.normalizeFast(target.Transform.Position - wall.GameObject.Transform.Position);
                // Keeps only walls whose AxisY faces the target within 90 degrees. A target
                // straight along AxisY scores 1, one to the side scores 0 and passes, and one
                // behind is skipped.
                var dot = MathEx.clampedDot(wall.GameObject.Transform.AxisY, targetN);
                if (dot < 0.0f) continue;

                float dist = MathEx.distanceSq(wall.GameObject.Transform.Position, target.Transform.Position);

                // 現在のところより遠かったら対象外.
                if ((nearPoint != null) && (nearDist <= dist)) continue;

                // Nearになっている.
                nearPoint = wall;
                nearDist = dist;
            }

            // 誰もいない判定なら、キャッシュしてるやつをクリアする.
            if(!listEnableFlag)
            {
                // No non-null wall point was seen, so the cached list is emptied.
                motherWallPointList.Clear();
            }

            return nearPoint;
        }
    }

    // 通り道に上下に動く壁情報
    public class MotherUpDownObjInfo
    {
        // 騒ぎの際にだけ利用するとおもう.
        private List<Em3600.Em3600UpDownObj> MotherUpDownObjList = null;

        // 周囲にあるやつをキャッシュしとく.
        public List<Em3600.Em3600UpDownObj> motherUpDownObjList
        {
            get
            {
                // Rebuilt whenever null or empty, from blackboard action objects carrying
                // Em3600UpDownObj.
                if (MotherUpDownObjList == null || MotherUpDownObjList.Count == 0)
                {
                    if (SingletonBehavior<AIWorldBlackBoard>.Instance != null)
                    {
                        // AIWorldBlackBoardにあるすべての場所を拾ってきて、その中にアクセス先が入ってたら返答する.
                        var actionList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList((obj) =>
                        {
                            return obj.getComponent<Em3600.Em3600UpDownObj>() != null;
                        });
                        MotherUpDownObjList = actionList.ConvertAll((obj) =>
                        {
                            return obj.getComponent<Em3600.Em3600UpDownObj>();
                        });
                    }
                }
                return MotherUpDownObjList;
            }
        }

        public Em3600.Em3600UpDownObj currentUpDownObj { get; private set; }
        /// <summary>
        /// Raised by checkUpDownArea during the frame and lowered by clear in updateAfter.
        /// currentUpDownObj keeps its last value.
        /// </summary>
        private bool IsInClimbArea = false;
        private bool IsInDescendArea = false;
        public bool isInClimbArea { get { return IsInClimbArea; } }
        public bool isInDescendArea { get { return IsInDescendArea; } }

        //! 状態のクリア
        public void clear()
        {
            IsInClimbArea = false;
            IsInDescendArea = false;
        }

        //! 地面の状態から、ポジと昇降オブジェクトを参照するか決める.
        public void checkUpDownArea(GameObject owner, AI.PotalPosInfo info)
        {
            // Walks the portal positions in order and stops at the first one more than 2 above or
            // below the owner. It records climb or descend and looks up the nearest up/down object
            // from the previous position along the horizontal step direction.
            var count = info.potalPosList.Count;
            var checkLen = MathEx.sq(2.0f);
            vec3 startPos = owner.Transform.Position;
            var lenSq = 0.0f;
            vec3 prevPosBase = owner.Transform.Position;

            for (int i = 0; i < count; ++i)
            {
                vec3 perPos = info.potalPosList[i];
                // The first step starts at the owner's position. Later steps start at the previous
                // portal position.
                if (i > 0) prevPosBase = info.potalPosList[i - 1];
                vec3 dir = perPos - prevPosBase;
                dir.y = 0.0f;
                MathEx.normalize(dir);

                var dirToPos = perPos - owner.Transform.Position;
                var lsY = dirToPos.y;

                // 上段判定
                if (lsY > 2.0f)
                {
                    // 登る地形有.
                    IsInClimbArea = true;
                    currentUpDownObj = getNearUpDownObj(prevPosBase, dir);

                    return;
                }
                // 下段判定
                else if (lsY < -2.0f)
                {
                    // 下る地形有.
                    IsInDescendArea = true;
                    currentUpDownObj = getNearUpDownObj(prevPosBase, dir);

                    return;
                }

                // Adds each point's squared distance from the start, not segment lengths, and
                // stops once the sum reaches 4. Example: points 1 and 1.5 away give 3.25 and
                // continue; a third at 1.8 adds 3.24, so it is height-checked and then the walk
                // ends.
                lenSq += MathEx.distanceSq(startPos, perPos);
                if (lenSq >= checkLen) break;
            }
        }

        /// <summary>
        /// Considers only non-null objects with a base transform no more than 2 from targetPos in
        /// height. It tracks the nearest object whose AxisZ points along dir and the nearest object
        /// overall, and prefers the first.
        /// </summary>
        private Em3600.Em3600UpDownObj getNearUpDownObj(vec3 targetPos, vec3 dir)
        {
            var list = motherUpDownObjList;
            if (list == null || list.Count == 0) return null;

            float nearDist = MathEx.sq(float.MaxValue);
            Em3600.Em3600UpDownObj nearPoint = null;
            bool listEnableFlag = false;

            float nearDist2 = MathEx.sq(float.MaxValue);
            Em3600.Em3600UpDownObj nearPoint2 = null;

            foreach (var obj in list)
            {
                // 利用不可.
                if (obj == null) continue;
                listEnableFlag = true;

                // Verticalの方向に近いかの判定.
                if (obj.baseTransObj == null) continue;
                if (via.math.abs(obj.baseTransObj.Transform.Position.y - targetPos.y) > 2.0f) continue;

                float dist = MathEx.distanceSq(targetPos, obj.baseTransObj.Transform.Position);

                // A candidate replaces the current pick only if it is closer and its AxisZ has a
                // positive dot with dir.
                if((nearPoint == null) || (dist < nearDist))
                {
                    // 角度的に死ぬ！！
                    if (MathEx.clampedDot(dir, obj.GameObject.Transform.AxisZ) > 0.0f)
                    {
                        nearDist = dist;
                        nearPoint = obj;
                    }
                }

                // 距離の比較.
                if ((nearPoint2 == null) || (dist < nearDist2))
                {
                    nearDist2 = dist;
                    nearPoint2 = obj;
                }
            }

            // 誰もいない判定なら、キャッシュしてるやつをクリアする.
            if (!listEnableFlag)
            {
                motherUpDownObjList.Clear();
            }

            // なければ距離だけで取得.
            if (nearPoint != null) return nearPoint;
            // Falls back to the nearest object by distance alone when none faced dir. It is null
            // only when no object passed the height filter.
            return nearPoint2;
        }
    }

    // ドロップグラップルゾーンの情報
    public class MotherGrappleZoneInfo
    {
        private Em3600Zone MotherZone = null;
        public Em3600Zone motherZone
        {
            get
            {
                // Caches the component of the first blackboard object that carries an Em3600Zone.
                // If none is found it stays null and is searched again on each access.
                if(MotherZone == null)
                {
                    if (SingletonBehavior<AIWorldBlackBoard>.Instance != null)
                    {
                        // AIWorldBlackBoardにあるすべての場所を拾ってきて、その中にアクセス先が入ってたら返答する.
                        var actionList = SingletonBehavior<AIWorldBlackBoard>.Instance.findActionList((obj) =>
                        {
                            return obj.getComponent<Em3600Zone>() != null;
                        });
                        if(actionList.Count > 0)
                        {
                            MotherZone = actionList[0].getComponent<Em3600Zone>();
                        }
                    }
                }
                return MotherZone;
            }
        }

        public GameObject getNearZoneActionPoint(GameObject owner, GameObject target, Em3600Zone.Type targetType)
        {
            vec3 condAddPos = owner.Transform.AxisZ;
            // Owner and target are passed as objects to leave out of the zone's action list.
            GameObject[] none = { owner, target };

            //! 対象以外
            var list = motherZone.getInZoneActionList(targetType, none);
            float nearDist = float.MaxValue;
            GameObject nearPoint = null;

            foreach(var point in list)
            {
                // Keeps the point with the smallest squared distance to owner. An empty list gives
                // null.
                var dist = MathEx.distanceSq(owner, point);
                if((nearPoint == null) || (nearDist > dist))
                {
                    nearPoint = point;
                    nearDist = dist;
                }
            }

            return nearPoint;
        }

        //! ドロップグラップル可能か
        public bool IsDropGrappleEnable(GameObject owner, GameObject target, LegState OwnerLegState, TinyTimer dropGrappleIntervalTimer)
        {
            // Requires the drop interval timer to be unset or finished, a target, and the owner on
            // two legs.
            bool IsEnable = false;

            // ドロップグラップルの間隔.
            if ((!dropGrappleIntervalTimer.isSet) || dropGrappleIntervalTimer.isOver)
            {
                // 二本足状態で、対象から差が..
                if ((target) && (OwnerLegState == LegState.TwoLeg))
                {
                    vec3 targetPos = target.Transform.Position;
                    vec3 ownerPos = owner.Transform.Position;
                    float lenY = targetPos.y - ownerPos.y;
                    // The target must be more than 3.5 above the owner. Example: owner at 1 and
                    // target at 5 gives 4 and passes; a target at 4.5 gives exactly 3.5 and fails.
                    float dropThresholdLen = 3.5f;

                    if ((lenY > dropThresholdLen) && motherZone)
                    {
                        var list = motherZone.getTypeZoneList(Em3600Zone.Type.DropGrapple);
                        list.ForEach((zone) =>
                        {
                            // True if any DropGrapple zone contains both owner and target. The
                            // loop checks every zone without stopping early.
                            if (zone.IsInTarget(owner) && zone.IsInTarget(target)) IsEnable = true;
                        });
                    }
                }
            }
            return IsEnable;
        }
    }
    #endregion


    #endregion

    #region 定義

    /// <summary>
    /// Action numbers by the names the actions use: those of Em3600.Action.ActionNo, with
    /// GrappleCommon for the hold (Grapple) and Pose for the pose change. Stop, FourLegTurn,
    /// FourLegAttack, MenaceStart and MenaceEnd name no action of their own; they follow the last
    /// action, so no action's number equals them.
    /// </summary>
    public enum Action
    {
        TwoLegMove = ActionNo.TwoLegMove,
        TwoLegStrafeMove = ActionNo.TwoLegStrafeMove,
        FourLegMove = ActionNo.FourLegMove,
        TwoLegMoveBack = ActionNo.TwoLegMoveBack,
        FourLegMoveBack = ActionNo.FourLegMoveBack,
        FourLegMoveLeft = ActionNo.FourLegMoveLeft,
        FourLegMoveRight = ActionNo.FourLegMoveRight,
        FourLegRevMove = ActionNo.FourLegRevMove,
        FourLegRevStart = ActionNo.FourLegRevStart,
        FourLegRevEnd = ActionNo.FourLegRevEnd,
        Menace = ActionNo.Menace,
        Turn = ActionNo.Turn,
        Attack = ActionNo.Attack,
        GrappleAttack = ActionNo.GrappleAttack,
        GrappleCommon = ActionNo.Grapple,
        Pose = ActionNo.PoseChange,
        Stop = ActionNo.FourLegMoveTurn + 1,
        FourLegTurn = ActionNo.FourLegMoveTurn + 2,
        FourLegAttack = ActionNo.FourLegMoveTurn + 3,
        MenaceStart = ActionNo.FourLegMoveTurn + 4,
        MenaceEnd = ActionNo.FourLegMoveTurn + 5,
    }

    /// <summary>
    /// 足の状態
    /// </summary>
    public enum LegState
    {
        /// <summary>
        /// FourLegRev keeps SubAdjustOffset.z at zero or below through the currentLegState setter.
        /// getMoveToGoal treats it the same as FourLeg.
        /// </summary>
        TwoLeg,             //! 二本足
        FourLeg,            //! 四本足
        FourLegRev,         //! 四本足(反転)
    }

    /// <summary>
    /// AIモード
    /// </summary>
    public enum Mode
    {
        /// <summary>
        /// Wall turns off gravity and rotation updates. Normal and Last pick the side-step and
        /// attack parameters, and zone time grows only in Normal. Damage ends the Angry phase, and
        /// Last is set back to Normal when Angry ends.
        /// </summary>
        Normal,             //! 通常モード
        Wall,               //! 壁モード
        Sneak,              //! スニーク
        Generate,           //! 生成
        Escape,             //! 逃げ行動
        Last,               //! 最終モード
        Damage,              //! モード移動:人体破損.
        Dead,               //! 死亡
        NearAppear,         //! 近距離でのマザーホール出現
        Test,               //! テストモード
    }

    /// <summary>
    /// 思考フェーズ
    /// </summary>
    public enum Phase
    {
        /// <summary>
        /// updatePhaseCheck steps forward through these one per frame at most, driven by health
        /// rates and, for Angry, by its timer or Damage mode.
        /// </summary>
        Generate,           //! モード生成
        Sneak,              //! ギミック進行中
        Angry,              //! 騒ぎ
        Mix,                //! 騒ぎ後の行動
        Last,               //! Lastモード
    }

    #endregion
}
}
