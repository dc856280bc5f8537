/*
 * Base for enemy thinking that tracks a target, picks battle parameters and steers along
 * navigation portals. doAwake caches the sensors and other components. Each doUpdate clears
 * isChangedTarget and stops sensors during events; unless thinking is off, it then takes the
 * target from the newest vision node and invalidates the direction types when the target is lost.
 * doUpdateNextStart tracks zigzag requests made during the base update, then calls
 * updateNavigationCorrect, which blends a corrected heading and can send it as a move command.
 * battleDirectiveBase picks parameters by alias, then the extra holder, then the default holder.
 */
using System.Collections.Generic;
using app.AI;
using app.Command;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// 敵の思考中，対象を判別する為のベース
    /// </summary>
    public abstract class EnemyThinkBase : ThinkBase
    {
        /// <summary>
        /// 対象
        /// </summary>
        public via.GameObject Target { get { return _Target; } }

        /// <summary>
        /// The Target property reads this field, while updateTarget, setTarget and restart write it
        /// directly.
        /// </summary>
        [DataMember]
        [HideAttribute]
        protected via.GameObject _Target;

        /// <summary>
        /// 対象の Status
        /// </summary>
        public ICharacterStatus targetStatus { get; private set; }

        /// <summary>
        /// プレイヤーの Status
        /// </summary>
        public IPlayerStatus playerStatus { get; private set; }

        /// <summary>
        /// 自身の Status
        /// </summary>
        public IEnemyStatus status { get; private set; }

        /// <summary>
        /// ビジョンセンサー
        /// </summary>
        public AIVisionSensor visionSensor { get; private set; }

        /// <summary>
        /// 聴覚センサー
        /// </summary>
        public AIHearingSensor hearingSensor { get; private set; }

        /// <summary>
        /// Eventに移行するための処理
        /// </summary>
        public EventActionController eventActionController { get; private set; }

        /// <summary>
        /// コマンド送信
        /// </summary>
        public CommandRequester commandRequester { get; private set; }

        /// <summary>
        /// 敵のランク
        /// </summary>
        public EnemyRankManager enemyRankManager { get; private set; }

        /// <summary>
        /// 思考パラメータ
        /// </summary>
        [DataMember]
        [DescriptionAttribute("思考パラメータ")]
        private EnemyBattleDirectivesHolder DirectivesHolder;

        /// <summary>
        /// 外部から Holder を渡したいことがあった場合の为
        /// </summary>
        [DataMember]
        [DescriptionAttribute("外部から指定したい場合の思考パラメータ")]
        public List<EnemyBattleDirectivesHolder> OtherDirectivesHolder = new List<EnemyBattleDirectivesHolder>();

        /// <summary>
        /// おまけ思考パラメータ (誕生日イベント用)
        /// </summary>
        [DataMember]
        [DescriptionAttribute("おまけの思考パラメータ")]
        private EnemyBattleDirectivesHolder ExtraDirectivesHolder;

        /// <summary>
        /// 外部から特定の DirectivesName が指定されていれば取得
        /// </summary>
        [DataMember]
        [DescriptionAttribute("外部から DirectivesHolder を指定する場合のエイリアス")]
        private string SpecifiedDirectivesName = "";

        /// <summary>
        /// デバッグ表示
        /// </summary>
        [DataMember]
        private bool IsDebugDrawNaviCorrect = false;

        /// <summary>
        /// Navigation の向き補正情報
        /// </summary>
        private NavigationCorrectDesc NavigationCorrect = new NavigationCorrectDesc();

        /// <summary>
        /// Navigation の向き補正を行うかどうか
        /// </summary>
        [DataMember]
        [DescriptionAttribute("Navigation の向き補正を行うかどうか")]
        private bool IsUseNavigateCorrect = false;

        /// <summary>
        /// Navigation の向き補正時にCommandへ上書きするかどうか
        /// </summary>
        [DataMember]
        [DescriptionAttribute("Navigation の向き補正時にCommandへ上書きするかどうか")]
        private bool IsApplyToCommandForNavigationCorrect = true;

        /// <summary>
        /// 道幅 - この値未満になると向きを補正せず、navigationの持つ向きを優先する
        /// </summary>
        [DataMember]
        [DescriptionAttribute("道幅 - この値未満になると向きを補正せず、navigationの持つ向きを優先する")]
        private float NavigateCorrectableRangeForRoadWidth = 0.5f;

        /// <summary>
        /// 目標までの距離 - この値未満になると向きを補正せず、navigationの持つ向きを優先する
        /// </summary>
        [DataMember]
        [DescriptionAttribute("目標までの距離 - この値未満になると向きを補正せず、navigationの持つ向きを優先する")]
        private float NavigateCorrectableRangeForTargetPoint = 0.5f;

        /// <summary>
        /// ポータル更新幅 - この値以上に目標地点のポータル座標とキャッシュの座標の差分がでると, キャッシュの座標をポータル座標で更新する
        /// </summary>
        [DataMember]
        [DescriptionAttribute("ポータル更新幅 - この値以上に目標地点のポータル座標とキャッシュの座標の差分がでると, キャッシュの座標をポータル座標で更新する")]
        private float NavigateUpdatableTargetPointRange = 0.5f;

        /// <summary>
        /// ポータルと対象との最大距離 - この値以上に距離が開くとnavigationの持つ向きを優先する (naviメッシュが荒い形状のときにこの値が使われやすい)
        /// </summary>
        [DataMember]
        [DescriptionAttribute("ポータルと対象との最大距離 - この値以上に距離が開くとnavigationの持つ向きを優先する (naviメッシュが荒い形状のときにこの値が使われやすい)")]
        private float NavigationCorrectableRangeForPotalToTarget = 2f;

        /// <summary>
        /// 補正方向とNaviが指定する方向との補間スピード
        /// </summary>
        [DataMember]
        [DescriptionAttribute("補正方向とNaviが指定する方向との補間スピード")]
        private float NavigateCorrectInterpolationRate = 0.03f;

        /// <summary>
        /// 現在使っている BattleDirective を取得.
        /// 優先度は 指定の名前 > BirthdayGameMaster のゲームかどうか > デフォルトのDiffectivesHolderに選ばれている DirectivesName > ゲームランクに合致したDirective
        /// </summary>
        public EnemyDirective battleDirectiveBase
        {
            // The rank comes from GameManager unless an EnemyRankManager exists, in which case its
            // currentRank overrides it. A non-empty alias is looked up in OtherDirectivesHolder by
            // first matching Alias, and a missing holder or a null directive falls through to the
            // next rule. When PlayBirthday is set and ExtraDirectivesHolder exists, its result is
            // returned even if it is null. Otherwise DirectivesHolder decides, and the result is
            // null when DirectivesHolder is absent.
            get
            {
                int gameRank = SingletonBehavior<GameManager>.Instance.getGameRank();
                if (enemyRankManager != null)
                {
                    gameRank = enemyRankManager.currentRank;
                }

                if (!string.IsNullOrEmpty(specifiedDirectivesName))
                {
                    EnemyBattleDirectivesHolder holder = OtherDirectivesHolder.Find((EnemyBattleDirectivesHolder item) => item.Alias == specifiedDirectivesName);
                    if (holder != null)
                    {
                        EnemyDirective result = holder.currentDirective(gameRank);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }

                if (app.BirthdayGameMaster.PlayBirthday && ExtraDirectivesHolder != null)
                {
                    return ExtraDirectivesHolder.currentDirective(gameRank);
                }

                if (DirectivesHolder == null)
                {
                    return null;
                }

                return DirectivesHolder.currentDirective(gameRank);
            }
        }

        /// <summary>
        /// デバッグを含め、外部から Difectiveを変更したときに使われる Property
        /// </summary>
        public string specifiedDirectivesName
        {
            get
            {
                return SpecifiedDirectivesName;
            }
            set
            {
                SpecifiedDirectivesName = value;
            }
        }

        /// <summary>
        /// This returns the same instance that updateNavigationCorrect changes, so readers see its
        /// live values.
        /// </summary>
        public NavigationCorrectDesc navigationCorrect { get { return NavigationCorrect; } }

        /// <summary>
        /// navigation指定の向きを利用しているか
        /// </summary>
        protected virtual bool isUseNavigationCorrect { get { return IsUseNavigateCorrect; } set { IsUseNavigateCorrect = value; } }

        /// <summary>
        /// navigation指定の向きを commandに適用するかどうか
        /// </summary>
        protected virtual bool isApplyToCommandForNavigationCorrect { get { return IsApplyToCommandForNavigationCorrect; } }

        /// <summary>
        /// navigateCorrectableRangeForRoadWidth 道幅 - この値未満になると向きを補正せず、navigationの持つ向きを優先する
        /// </summary>
        protected virtual float navigateCorrectableRangeForRoadWidth { get { return NavigateCorrectableRangeForRoadWidth; } }

        /// <summary>
        /// navigateCorrectableRangeForTargetPoint 目標までの距離 - この値未満になると向きを補正せず、navigationの持つ向きを優先する
        /// </summary>
        protected virtual float navigateCorrectableRangeForTargetPoint { get { return NavigateCorrectableRangeForTargetPoint; } }

        /// <summary>
        /// navigateUpdatableTargetPointRange ポータル更新幅 - この値以上に目標地点のポータル座標とキャッシュの座標の差分がでると, キャッシュの座標をポータル座標で更新する
        /// </summary>
        protected virtual float navigateUpdatableTargetPointRange { get { return NavigateUpdatableTargetPointRange; } }

        /// <summary>
        /// ポータルと対象との最大距離 - この値以上に距離が開くとnavigationの持つ向きを優先する (naviメッシュが荒い形状のときにこの値が使われやすい)
        /// </summary>
        protected virtual float navigationCorrectableRangeForPotalToTarget { get { return NavigationCorrectableRangeForPotalToTarget; } }

        /// <summary>
        /// 航法補正に使う補間の補間レート係数
        /// </summary>
        protected virtual float navigateCorrectInterpolationRate { get { return NavigateCorrectInterpolationRate; } }

        /// <summary>
        /// This is the rate passed to polarLerp in updateNavigationCorrect. It starts at 0, so the
        /// first frame spent off-axis seeds it from navigateCorrectInterpolationRate before
        /// speeding it up.
        /// </summary>
        private float NavigateCorrectInterpolationRateWork = 0f;

        /// <summary>
        /// Both are optional components from doAwake, and requestZigzagStrafe does nothing when
        /// either one is missing.
        /// </summary>
        private BasicAnimationController BasicAnimCtrl = null;

        private via.navigation.NavigationSurface NaviSurface = null;
        /// <summary>
        /// IsOldZigzag records whether a zigzag was accepted during the base part of the previous
        /// doUpdateNextStart. requestZigzagStrafe uses it to tell a first request from a continuing
        /// one.
        /// </summary>
        private bool IsOldZigzag = false;
        private bool IsRequestedZigzag = false;

        /// <summary>
        /// This is the segment passed to requestZigzag. The end follows
        /// navigation.currentDestination, and the start is re-anchored to the body's position at
        /// the first request, at each node change and in the last-segment case.
        /// </summary>
        vec3 ZigzagBaseLineStart = vec3.Zero;
        vec3 ZigzagBaseLineEnd = vec3.Zero;

        /// <summary>
        /// 今回更新で対象が変化したかどうか
        /// </summary>
        public bool isChangedTarget { get; private set; }

        /// <summary>
        /// 対象の最終座標
        /// </summary>
        public vec3 lastTargetPosition { get; private set; }

        /// <summary>
        /// 自身の最終座標
        /// </summary>
        public vec3 lastMyPosition { get; private set; }

        /// <summary>
        /// 対象の最終移動量の平均
        /// </summary>
        public vec3 latestTargetVelocityAverage { get; private set; }

        /// <summary>
        /// 自身の最終移動量の平均
        /// </summary>
        public vec3 latestMyVelocityAverage { get; private set; }

        /// <summary>
        /// 対象の最終移動量の平均の大きさ
        /// </summary>
        public float latestTargetVelocityScalarAverage { get; private set; }

        /// <summary>
        /// 自身の最終移動量の平均の大きさ
        /// </summary>
        public float latestMyVelocityScalarAverage { get; private set; }

        /// <summary>
        /// 自身からみた対象の方向
        /// </summary>
        public DirectionType directionForMe { get; private set; }

        /// <summary>
        /// 対象からみた自身の方向
        /// </summary>
        public DirectionType directionForTarget { get; private set; }

        /// <summary>
        /// 思考判定までの内部タイマー
        /// </summary>
        public float intervalTimer { get; private set; }

        /// <summary>
        /// 上記の内部タイマーをリセットするタイミング
        /// </summary>
        protected virtual float intervalLimitTime { get { return 5f; } }

        /// <summary>
        /// 敵から見て真横と判定する角度の境界値
        /// </summary>
        protected virtual float sideLimitAngle { get { return 0.5f; } }

        /// <summary>
        /// 動いていると判定する移動量の境界値
        /// </summary>
        protected virtual float velocityScalarThreshold { get { return 0.02f; } }

        /// <summary>
        /// Holder が持っている抽象状態.
        /// 攻撃対象が指定された際の理由
        /// Outer - 外部から指定された場合
        /// Sensed - 所定の動作に入った場合
        /// </summary>
        [DataMember]
        [DescriptionAttribute("最後にターゲットを変更した理由、デバッグ用途で公開")]
        protected ReasonType LastReasonForChangeTarget;

        /// <summary>
        /// ターゲットを設定した理由
        /// </summary>
        public ReasonType lastReasonForChangeTarget { get { return LastReasonForChangeTarget; } }

        /// <summary>
        /// ターゲットを設定した際に行う処理
        /// </summary>
        /// <param name="newTarget"></param>
        protected virtual void onChangeTarget(via.GameObject newTarget, ReasonType reason = ReasonType.Outer)
        {
        }

        private int DefaultFacialBasicMotionID;

        /// <summary>
        /// EmakiのclsPlayMotionで表情モーションが None でなく FacialBasicMotionID が空文字列の場合に適用されるbank_id。
        /// モーションのみで表情を変える場合はOffにしたbank_idに設定して下さい。
        /// EmakiのclsPlayMotion->FacialBasicMotionIDもEmakiで中断があったモーションでclsPlayMotionのないモーションは中断しないので別で対応する。
        /// </summary>
        public int defaultFacialBasicMotionID
        {
            get { return DefaultFacialBasicMotionID; }
            protected set { DefaultFacialBasicMotionID = value; }
        }

        /// <summary>
        /// DefaultFacialBasicMotionIDを使用するか。
        /// </summary>
        public bool isUseDefaultFacialBasicMotion
        {
            get { return IsUseDefaultFacialBasicMotion; }
            protected set { IsUseDefaultFacialBasicMotion = value; }
        }
        private bool IsUseDefaultFacialBasicMotion = true;

        /// <summary>
        /// Targetの更新処理
        /// </summary>
        protected virtual void updateTarget()
        {
            // This runs only while the vision sensor allows updates. A sensed newest node makes
            // its target current, and an unsensed node clears the target and both cached statuses.
            // With no node at all, nothing changes. onChangeTarget is called before _Target is
            // assigned, so an override still sees the old Target.
            if(visionSensor != null && visionSensor.isUpdatableVision)
            {
                // 見えているかどうか
                VisionNode visionNode = visionSensor.findNewestNode();
                if (visionNode != null)
                {
                    if (visionNode.IsSensed)
                    {
                        if(visionNode.Target != Target)
                        {
                            onChangeTarget(visionNode.Target, ReasonType.SensedVision);
                            isChangedTarget = true;
                        }
                        _Target = visionNode.Target;
                    }
                    else
                    {
                        if(Target != null)
                        {
                            onChangeTarget(null, ReasonType.SensedVision);
                            isChangedTarget = true;
                        }
                        _Target = null;
                        targetStatus = null;
                        playerStatus = null;
                    }
                }

                // Statuses are fetched again only when the target changed this frame; keeping the
                // same target keeps the cached statuses.
                if (isChangedTarget && Target != null)
                {
                    targetStatus = Util.getCharacterStatus<ICharacterStatus>(Target);
                    playerStatus = Util.getCharacterStatus<IPlayerStatus>(Target);
                }
            }
        }

        /// <summary>
        /// targetを設定する
        /// </summary>
        /// <param name="target"></param>
        public virtual void setTarget(GameObject target, ReasonType reason = ReasonType.Outer)
        {
            // Unlike updateTarget, this refetches or clears both statuses and records the reason
            // on every call, even when the target is unchanged. onChangeTarget and isChangedTarget
            // fire only on a real change.
            if(_Target != target)
            {
                onChangeTarget(target, reason);
                isChangedTarget = true;
            }

            _Target = target;
            if (target != null)
            {
                targetStatus = Util.getCharacterStatus<ICharacterStatus>(Target);
                playerStatus = Util.getCharacterStatus<IPlayerStatus>(Target);
            }
            else
            {
                targetStatus = null;
                playerStatus = null;
            }
            LastReasonForChangeTarget = reason;
        }

        /// <summary>
        /// Navigationの向き補正中にZigzag移動を行いたい時は、所望の動きが出来ないため、まずこちらを呼び出す
        /// </summary>
        /// <param name="minWidth"></param>
        /// <param name="diffAngleFromBaseLine"></param>
        public void requestZigzagStrafe(float minWidth, float diffAngleFromBaseLine)
        {
            if (BasicAnimCtrl == null)
                return;

            if (NaviSurface == null)
                return;

            if (minWidth < 0f)
                return;

            // Both 0 and 90 degrees are rejected, so the angle must lie strictly between them.
            if (diffAngleFromBaseLine <= 0f || diffAngleFromBaseLine >= 90f)
                return;

            //greater than pass-through
            if (navigation.result == AINavigationHelper.ResultType.Fail || navigation.result == AINavigationHelper.ResultType.Complete)
                return;

            //Link information cannot acquire.
            if (navigation.currentNodeLinkInfo == null || navigation.currentNodeLinkInfo.nodeInfo == null)
                return;

            // Trace line optimization and smoothing are switched off before the zigzag is
            // requested. This method does not switch them back on.
            if (NaviSurface.LineOptimizeTiming != via.navigation.Navigation.TraceLineOptimizeTiming.Off)
                NaviSurface.LineOptimizeTiming = via.navigation.Navigation.TraceLineOptimizeTiming.Off;

            if (NaviSurface.ApplySmoothing)
                NaviSurface.ApplySmoothing = false;

            // Example of a node change: when node A is passed and the destination switches to B,
            // ZigzagBaseLineEnd still holds A. The squared gap then exceeds 0.001, so the start
            // moves to the current position and the new segment runs from here to B.
            if (!IsOldZigzag)
            {
                // old が false のなら最初の行
                ZigzagBaseLineStart = GameObject.Transform.Position;
            }
            else if (MathEx.lengthSq(ZigzagBaseLineEnd - navigation.currentDestination) > 0.001f)
            {
                // 各ノードを通過すると, end と current が切り替わるので, その時に Start も更新
                ZigzagBaseLineStart = GameObject.Transform.Position;
            }
            else if (MathEx.lengthSq(navigation.finalDestination - navigation.currentDestination) < 0.001f)
            {
                // last の行に入る時に, 
                vec3 dir = MathEx.normalize(ZigzagBaseLineEnd - ZigzagBaseLineStart); // 始点 end に向かう
                vec3 dirs = GameObject.Transform.Position - ZigzagBaseLineStart;      // 始点 自分 に向かう
                if (vector.dot(dir, dirs) > 1f) // dot  が 1 になることは普通ない : 時間 t での dot が 1 だとすると 1/t なので秒間60フレームを考えても 60 フレーム後なのでほぼ無い
                {
                    // sin の傾きの関係で, 2回目のZig の開始時点 より手前で last に入る時がある. ZigZagLineStart を更新し直して調整する
                    ZigzagBaseLineStart = GameObject.Transform.Position;
                }
            }

            // The end is assigned only after the comparisons above, so they always compare against
            // the previous request's destination.
            ZigzagBaseLineEnd = navigation.currentDestination;

            // A zero-length segment, for example when standing exactly on the destination, is not
            // requested, and IsRequestedZigzag is not set by this call.
            if (MathEx.lengthSq(ZigzagBaseLineEnd - ZigzagBaseLineStart) > 0f)
            {
                BasicAnimCtrl.requestZigzag(ZigzagBaseLineStart, ZigzagBaseLineEnd, minWidth, diffAngleFromBaseLine);
                IsRequestedZigzag = true;
            }
        }

        /// <summary>
        /// Any of these components may be missing. The sensors, eventActionController,
        /// BasicAnimCtrl and NaviSurface are null-checked where they are used.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();

            // 基本コンポーネントの取得
            visionSensor = GameObject.getComponent<AIVisionSensor>();
            hearingSensor = GameObject.getComponent<AIHearingSensor>();
            eventActionController = GameObject.getComponent<EventActionController>();
            commandRequester = GameObject.getComponent<CommandRequester>();
            status = Util.getCharacterStatus<IEnemyStatus>(GameObject);
            enemyRankManager = GameObject.getComponent<EnemyRankManager>();
            intervalTimer = intervalLimitTime;
            BasicAnimCtrl = GameObject.getComponent<BasicAnimationController>();
            NaviSurface = GameObject.getComponent<via.navigation.NavigationSurface>();
        }


        /// <summary>
        /// doUpdate calls these two checks only when eventActionController exists. The sensors stay
        /// stopped while the event controller is active.
        /// </summary>
        protected virtual bool canStopVisionSensor()
        {
            return eventActionController.isActive;
        }

        protected virtual bool canStopHearingSensor()
        {
            return eventActionController.isActive;
        }

        /// <summary>
        /// 更新し、Targetへの方向などを取得する
        /// </summary>
        protected override void doUpdate()
        {
            // isChangedTarget is cleared before the isThinkOff return, so it reads false on a
            // frame with thinking off unless setTarget runs later that frame. Sensor stopping
            // still happens on such frames.
            base.doUpdate();

            //------------------------------
            // セーブ情報の初期化
            isChangedTarget = false;

            // Event中の場合, Vision なども止める
            if (eventActionController != null)
            {
                if(visionSensor != null)
                {
                    visionSensor.IsStop = canStopVisionSensor();
                }
                
                if(hearingSensor != null)
                {
                    hearingSensor.IsStop = canStopHearingSensor();
                }
            }

            // 思考停止中なら以下の処理は行わない
            if (isThinkOff)
            {
                return;
            }
            //------------------------------

            updateTarget();

            // 対象が変化しない限りは特に角度の更新などは行わない
            if (isChangedTarget)
            {
                // 前回の状態が陰で向きが変わったかもしれないので、適当なときに更新を行いたい
                intervalTimer = intervalLimitTime;

                // 対象が検知しなくなったら以前の情報をクリアする
                if(Target == null)
                {
                    // Only a lost target resets the direction types here; a new non-null target
                    // leaves the previous values unchanged.
                    directionForMe = EnemyThinkBase.DirectionType.Invalid;
                    directionForTarget = EnemyThinkBase.DirectionType.Invalid;
                }
            }
        }

        protected override void doUpdateNextStart()
        {
            // The flag is cleared, then requestZigzagStrafe calls made inside the base update can
            // set it, and the outcome is copied to IsOldZigzag for the next cycle. A request made
            // outside the base update this frame is dropped by this reset.
            IsRequestedZigzag = false;
            base.doUpdateNextStart();
            IsOldZigzag = IsRequestedZigzag;

            // 思考停止中なら以下の処理は行わない
            if (isThinkOff)
            {
                return;
            }

            updateNavigationCorrect();
        }

        /// <summary>
        /// Goalにてターゲットを設定するタイミング以外は以前の状態を壊さないようにしないといけない。
        /// </summary>
        public override void restart()
        {
            // Only the target field and the vision memory are cleared. The cached statuses and
            // isChangedTarget keep their values, and onChangeTarget is not called.
            base.restart();

            // 対象情報を破棄
            _Target = null;
            if ((bool)visionSensor)
            {
                visionSensor.clear();
            }
        }

        /// <summary>
        /// 眠る際に呼ばれる関数で、このメソッドを呼び出すThinkの間で戻るには、すべて外部から制御する必要がある。
        /// </summary>
        public virtual void sleep()
        {
            // 対象情報を破棄
            setTarget(null, ReasonType.Outer);

            //This is a measure against waking up and idling while stopping going.
            navigation.stop();
        }

        /// <summary>
        /// Produces navigationCorrect.targetCorrectedDirection every call, either from navigation's
        /// own direction or by steering the body back onto a cached line toward a portal, and can
        /// send the result as a stick command.
        /// </summary>
        protected virtual void updateNavigationCorrect()
        {
            AI.PotalPosInfo potalInfo = navigation.currentPotalPosInfo;

            // When correction is disabled, the status forbids it, or there are no portals, the
            // heading simply copies navigation's direction, or the body's forward axis if
            // navigation is invalid, and no command is sent.
            if (!isUseNavigationCorrect || !status.isNavigationCorrectable || potalInfo.potalPosList.Count == 0)
            {
                navigationCorrect.targetCorrectedDirection = navigation.valid ? navigation.directionVector : GameObject.Transform.AxisZ;
                return;
            }

            if (potalInfo.potalPosList.Count > 0 && Target != null)
            {
                // Both sides are squared. With the default limit of 2, a last portal 3 units from
                // the target gives 9 >= 4, so navigation's direction is used instead.
                float diffPotalToTarget = MathEx.distanceSq(potalInfo.potalPosList[potalInfo.potalPosList.Count - 1], Target.Transform.Position);
                if (diffPotalToTarget >= MathEx.sq(navigationCorrectableRangeForPotalToTarget))
                {
                    // NevigationMesh精度の関係でポータルに最終目標地点が存在しない場合はそっちを向く.
                    // GameObject.Transform.Position -> Target.Transform.Position はキャラクタの判定とターゲットの判定の中間点だと敵を追尾する時に無理矢理ターゲットに接近しようとして詰まるので.
                    navigationCorrect.targetCorrectedDirection = navigation.valid ? navigation.directionVector : GameObject.Transform.AxisZ;
                    return;
                }
            }

            // The second portal is the aim point when two or more exist; otherwise the only portal
            // is used.
            int potalIndex = (potalInfo.potalPosList.Count >= 2) ? 
                1 : 
                0;

            // The cached aim point and its line are refreshed only when the chosen portal moved at
            // least navigateUpdatableTargetPointRange. With the default 0.5, a portal shift of 0.3
            // keeps the old line, which keeps the correction steady.
            if (MathEx.distance(navigationCorrect.targetPos, potalInfo.potalPosList[potalIndex]) >= navigateUpdatableTargetPointRange)
            {
                navigationCorrect.targetPos = potalInfo.potalPosList[potalIndex];
                navigationCorrect.targetLine = GameObject.Transform.Position - navigationCorrect.targetPos;
            }

            // This projects the body onto the cached line through targetPos. Example: with line
            // (4,0,0) and body offset (2,0,1) from targetPos, the dot is 8 and 8/4 gives 2 along
            // the line. The nearest point is then targetPos+(2,0,0), and the drift from the line
            // is 1.
            vec3 fromTargetPosToMyPos = GameObject.Transform.Position - navigationCorrect.targetPos;                                                
            float fromTargetPosToMyPosDot = vector.dot(navigationCorrect.targetLine, fromTargetPosToMyPos);                                         

            vec3 fromTargetPosToNearestPointOnLineDir = MathEx.normalize(navigationCorrect.targetLine) * (fromTargetPosToMyPosDot / MathEx.length(navigationCorrect.targetLine));
            vec3 nearestPointOnLine = navigationCorrect.targetPos + fromTargetPosToNearestPointOnLineDir;

            float distFromNearLinePointToMyPoint = MathEx.distance(GameObject.Transform.Position, nearestPointOnLine);

            // 自身の正面と目標地点への向きとの内積
            float forwardDotToTargetPos = vector.dot(GameObject.Transform.AxisZ, MathEx.normalize(fromTargetPosToMyPos * -1));
            if (forwardDotToTargetPos <= 0.5f)
            {
                // 目標地点が正面から外れている間は補間を速める
                if (NavigateCorrectInterpolationRateWork <= 0f)
                {
                    NavigateCorrectInterpolationRateWork = navigateCorrectInterpolationRate;
                }
                // While off-axis, the rate grows by a factor of 1.9 each frame, capped at 1. From
                // the default 0.03 it goes 0.057, 0.108, 0.206, 0.391, 0.743, then 1. At exactly
                // 0.5 the rate still speeds up, and the correction branch below is also taken.
                NavigateCorrectInterpolationRateWork *= 1.9f;
                if (NavigateCorrectInterpolationRateWork >= 1f)
                {
                    NavigateCorrectInterpolationRateWork = 1f;
                }
            }
            else
            {
                NavigateCorrectInterpolationRateWork = navigateCorrectInterpolationRate;
            }

            // Correction requires the body to be within road width of the line, at least
            // navigateCorrectableRangeForTargetPoint from targetPos, and facing it within 60
            // degrees. The correction steers toward the reverse of targetLine, meaning from the
            // anchored start toward targetPos. Otherwise the heading blends toward navigation's
            // direction, and the line is re-anchored to the current portal and position.
            if (navigateCorrectableRangeForRoadWidth >= distFromNearLinePointToMyPoint && 
                MathEx.length(fromTargetPosToMyPos) >=  navigateCorrectableRangeForTargetPoint &&
                forwardDotToTargetPos >= 0.5f)
            {
                // 指定を見る限りは補正が必要そうなので補正する
                navigationCorrect.targetCorrectedDirection = vector.polarLerp(navigationCorrect.targetCorrectedDirection, MathEx.normalize(navigationCorrect.targetLine * -1), NavigateCorrectInterpolationRateWork);
                navigationCorrect.targetCorrectedDirection = new vec3(navigationCorrect.targetCorrectedDirection.x, MathEx.normalize(navigationCorrect.targetLine * -1).y, navigationCorrect.targetCorrectedDirection.z);     //原点十字上に目標点がないと, y が 0に近づいていくので, 本体の方向のYを上に上書きする
            }
            else
            {
                // 補正の必要がなさそうなので目標指定する
                navigationCorrect.targetCorrectedDirection = vector.polarLerp(navigationCorrect.targetCorrectedDirection, navigation.directionVector, NavigateCorrectInterpolationRateWork);
                navigationCorrect.targetCorrectedDirection = new vec3(navigationCorrect.targetCorrectedDirection.x, navigation.directionVector.y, navigationCorrect.targetCorrectedDirection.z);     //navigationの持つ方向でYを上書きする
                navigationCorrect.targetPos = potalInfo.potalPosList[potalIndex];
                navigationCorrect.targetLine = GameObject.Transform.Position - navigationCorrect.targetPos;
            }

            // Overwriting y after polarLerp can break unit length, so the heading is normalized
            // again here.
            navigationCorrect.targetCorrectedDirection = MathEx.normalize(navigationCorrect.targetCorrectedDirection);

            if (isApplyToCommandForNavigationCorrect)
            {
                // Sends a full-strength MoveDirection stick input, using the heading's angle in
                // the xz plane in degrees.
                commandRequester.addRequestWithStick(CommonID.MoveDirection, 1, MathEx.xzAngleDeg(navigationCorrect.targetCorrectedDirection));
            }
        }

        /// <summary>
        /// Targetまでの距離を返す
        /// </summary>
        /// <returns></returns>
        public virtual float getTargetDistance()
        {
            // Prefers the valid path length, then the straight distance to navigation's target
            // object, then the straight distance to Target. With none of these it returns 0, which
            // getTargetDistanceSq squares to 0.
            if (navigation.currentPathInfo.valid)
            {
                return navigation.currentPathInfo.distance;
            }

            if(navigation.aiTarget != null && navigation.aiTarget.TargetObj != null)
            {
                return MathEx.distance(GameObject.Transform.Position, navigation.aiTarget.TargetObj.Transform.Position);
            }

            if (Target != null)
            {
                return MathEx.distance(GameObject.Transform.Position, Target.Transform.Position);
            }
            return 0;
        }

        /// <summary>
        /// Targetまでの距離の2乗
        /// </summary>
        /// <returns></returns>
        public float getTargetDistanceSq()
        {
            return MathEx.sq(getTargetDistance());
        }

        /// <summary>
        /// Targetまでの方向ベクトルを返す
        /// </summary>
        /// <returns></returns>
        public virtual vec3 getTargetDirection()
        {
            // Uses the same priority as getTargetDistance, but the path case points straight at
            // finalDestination rather than along the path. With nothing to aim at, it returns the
            // body's forward axis.
            if (navigation.currentPathInfo.valid)
            {
                return MathEx.normalize(navigation.finalDestination - GameObject.Transform.Position);
            }

            if (navigation.aiTarget != null && navigation.aiTarget.TargetObj != null)
            {
                return MathEx.normalize(navigation.aiTarget.TargetObj.Transform.Position - GameObject.Transform.Position);
            }

            if (Target != null)
            {
                return MathEx.normalize(Target.Transform.Position - GameObject.Transform.Position);
            }
            return GameObject.Transform.AxisZ;
        }

        /// <summary>
        /// 方向の敵から見た状態
        /// </summary>
        public enum DirectionType
        {
            /// <summary>
            /// 無効な値である
            /// </summary>
            Invalid,

            /// <summary>
            /// 目標方向へ
            /// </summary>
            ForwardTo,

            /// <summary>
            /// 目標方向から
            /// </summary>
            BackFrom,

            /// <summary>
            /// 目標方向の右
            /// </summary>
            RightTo,

            /// <summary>
            /// 目上方向から対して、右側から来ている
            /// </summary>
            RightFrom,

            /// <summary>
            /// 目標方向の左
            /// </summary>
            LeftTo,

            /// <summary>
            /// 目標方向に対して、左側から来ている
            /// </summary>
            LeftFrom,

            /// <summary>
            /// 移動していない
            /// </summary>
            NoMove
        }
        /// <summary>
        /// Holder が持っている抽象状態.
        /// attacker/targetが変更された際の理由
        /// Outer - 外部から指定された場合
        /// Sensed - 所定の動作に入った場合
        /// </summary>
        public enum ReasonType
        {
            /// <summary>
            /// In this class, updateTarget passes SensedVision and setTarget defaults to Outer; the
            /// remaining values are not used here.
            /// </summary>
            Outer,       
            SensedVision,  
            SensedHearing, 
            SensedFriend,  
            Specified,     
            Damaged,       
        }

        /// <summary>
        /// Navigation の向き補正用の情報
        /// </summary>
        public class NavigationCorrectDesc
        {
            /// <summary>
            /// targetPos and targetLine hold the cached aim point and the vector from it back to
            /// the body at caching time. targetCorrectedDirection is the heading that
            /// updateNavigationCorrect writes on every call.
            /// </summary>
            public vec3 targetPos { get; set; }
            public vec3 targetLine { get; set; }
            public vec3 targetCorrectedDirection { get; set; }
        }
    }
}
