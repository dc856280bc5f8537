/*
 * Collects TimeLineKicker and Timeline pairs from the direct children of its object and kicks
 * them, either all at once or one at a time when a MotionJackFsm reaches a named state. doAwake
 * resolves the ControlList entries. update then watches layer 0 of each armed entry's FSM and
 * kicks that entry's kicker once when the named state is current. kickAll kicks every collected
 * kicker that no ControlList entry claims. lateUpdate calls kickAll once, when the
 * TimeLineStateChecker finds its target's TimeLineStateInfo number equal to KickStateNo. With
 * IsHandLightBlinkOff set, kickAll stops the hand light blinking and suspends auto blink until
 * none of the collected timelines is in PLAY.
 */
using System.Collections.Generic;
using via;
using via.attribute;
using via.timeline;
using via.motion;
using debug = via.debug;

namespace app
{ 
    /// <summary>
    /// タイムライン起動用コンポーネントとタイムラインのコンテナ
    /// </summary>
    [UpdateOrder(30)]
    public class TimeLineKickerContainer : DoomsBehavior, IDrawDebugText
    {
        /// <summary>
        /// One FSM-gated kicker. setupControlList resolves the serialized refs into kicker and fsm,
        /// isValid marks a full resolution, and isCheck arms the one-shot watch in update.
        /// </summary>
        [DynamicDisplayName("CheckFsmState")]
        public class ControlParam
        {
            [Description("制御するTimeLineKickerの入ったオブジェクト")]
            public GameObjectRef TimeLineKickerObj;
            [Description("チェックするイベントMotionJackFsmの入ったオブジェクト")]
            public GameObjectRef MotionJackFsmObj;
            [Description("チェックするMotionJackFsmのステート名")]
            public string CheckFsmState;

            public TimeLineKicker   kicker { get; set; }
            public MotionJackFsm    fsm { get; set; }
            /// <summary>
            /// チェックフラグ
            /// </summary>
            public bool isCheck { get; set; }

            /// <summary>
            /// 有効フラグ
            /// </summary>
            public bool isValid { get; set; }
        }

        /// <summary>
        /// ステート番号と再生タイムライン
        /// </summary>
        public class TimeLineStateParam
        {
            /// <summary>
            /// チェック対象オブジェクトＩＤ
            /// </summary>
            [Description("チェック対象オブジェクトＩＤ")]
            public ObjectID TargetID = new ObjectID();

            /// <summary>
            /// 対象のステート番号とこの番号を一致する時にタイムラインを再生する。
            /// </summary>
            [Description("対象のステート番号とこの番号を一致する時にタイムラインを再生する")]
            public int KickStateNo = 0;

            /// <summary>
            /// 対象のステート番号
            /// </summary>
            [Description("対象のステート番号")]
            [ReadOnly(true)]
            public int CurrentStateNo = 0;

            /// <summary>
            /// 対象オブジェクトのステートでタイムラインを再生したか
            /// </summary>
            [Description("対象オブジェクトのステートでタイムラインを再生したか")]
            [ReadOnly(true)]
            public bool IsKicked = false;

            /// <summary>
            /// Target and StateInfo are found by setup and cached; they are not serialized.
            /// </summary>
            GameObject Target = null;
            TimeLineStateInfo StateInfo = null;

            /// <summary>
            /// 有効フラグ
            /// </summary>
            public bool isValid { get;private set; }

            /// <summary>
            /// 使用フラグのチェック
            /// </summary>
            public bool isUse()
            {
                // The checker is active only when TargetID names a valid object; otherwise
                // lateUpdate skips it.
                return TargetID.isValidObjectName;
            }

            /// <summary>
            /// 初期化処理
            /// </summary>
            public void setup()
            {
                // The lookup is retried on each call until a target is found, so a character that
                // appears later is still picked up. Once Target is set, no further lookup happens
                // and isValid keeps the result of that attempt.
                if (Target == null)
                {
                    isValid = setupTarget();
                }
            }

            /// <summary>
            /// チェック
            /// </summary>
            public bool checkTargetStateNo()
            {
                if (Target == null) {
                    return false;
                }
                if(StateInfo == null)
                {
                    return false;
                }
                // Compares KickStateNo with the target's live state number; for example,
                // KickStateNo 3 matches only while TimeLineStateInfo reports 3.
                return KickStateNo == StateInfo.timeLineStateNo;
            }

            /// <summary>
            /// 対象を取得する
            /// </summary>
            /// <returns>取得できたらtrueを返す</returns>
            private bool setupTarget()
            {
                // GameManager fills Target by reference. If no character is found, Target stays
                // null and setup tries again on its next call.
                GameManager.getCharacter( TargetID, ref Target );
                if ( Target == null ) {
                    return false;
                }
                StateInfo = Target.getComponent<TimeLineStateInfo>();
                if (StateInfo == null)
                {
                    via.debug.infoLine("TimeLineKickerContainer: Cannot get TimeLineStateInfo from " + Target.Name + " object");
                    return false;
                }
                return true;
            }
        };

        /// <summary>
        /// タイムライン起動制御テーブル
        /// </summary>
        [DataMember]
        List<ControlParam>  ControlList = new List<ControlParam>();

        /// <summary>
        /// タイムラインをを起動判定するステート情報のチェッカー
        /// </summary>
        [DataMember]
        TimeLineStateParam  TimeLineStateChecker = new TimeLineStateParam();

        /// <summary>
        /// When set, kickAll stops the main camera's hand light blinking while the kicked timelines
        /// play.
        /// </summary>
        [DataMember]
        [Description("ハンドライトの点滅タイムラインをOFFにするか")]
        private bool IsHandLightBlinkOff = false;

        /// <summary>
        /// Filled together in doAwake, one entry each for every child that has both a kicker and a
        /// valid Timeline.
        /// </summary>
        private List<TimeLineKicker> AllKickerList = new List<TimeLineKicker>();
        private List<Timeline> TimelineList = new List<Timeline>();
        private HandLightBlinkController BlinkController = null;
        /// <summary>
        /// True only while kickAll has turned auto blink off. update uses it to switch auto blink
        /// back on once playback ends, then clears it.
        /// </summary>
        private bool IsHandLightAutoBlinkDisabled = false;
        private bool IsTimelinePlaying = false;

        public TimeLineKicker find(string objectName)
        {
            // Matches on game object name and returns the first match or null. Only the kickers
            // collected in doAwake are searched.
            return AllKickerList.Find(delegate ( TimeLineKicker kicker ) { return kicker.GameObject.Name == objectName; });
        }

        /// <summary>
        /// すべてのタイムラインを起動する
        /// </summary>
        public void kickAll()
        {
            // The blink controller is looked up again from the main camera's children on each
            // call. Auto blink is switched off only if it was on, and the flag records this so
            // update restores only what was changed.
            if (IsHandLightBlinkOff)
            {
                BlinkController = Util.getComponentInChildren<HandLightBlinkController>(SingletonBehavior<CameraManager>.Instance.mainCamera.GameObject);
                BlinkController.stopBlink();
                IsHandLightAutoBlinkDisabled = false;
                bool hlAutoBlinkEnable = BlinkController.AutoBlinkEnable;
                if (hlAutoBlinkEnable) {
                    IsHandLightAutoBlinkDisabled = true;
                    BlinkController.AutoBlinkEnable = false;
                }
            }

            // Re-arms every valid ControlList entry, so FSM-gated kickers can fire again after a
            // kickAll.
            setControllable();

            // 制御テーブル外
            foreach (TimeLineKicker kicker in AllKickerList) 
            {
                if (kicker == null)
                    continue;

                // 制御リストに入っているか
                if (ControlList.Find(delegate(ControlParam c) { return c.kicker == kicker; }) != null)
                    continue;

                // Only kickers that no ControlList entry claims reach this point; claimed kickers
                // wait for their FSM state in update.
                kicker.requestKick();
            }
        }

        /// <summary>
        /// Resolves each entry's object refs into components. An entry is skipped and stays invalid
        /// if its state name is empty, any object or component is missing, or the FSM has no
        /// layers. The layer check matters because update queries layer 0.
        /// </summary>
        void setupControlList()
        {
            foreach( ControlParam cp in ControlList )
            {

                if(string.IsNullOrEmpty(cp.CheckFsmState))
                {
                    continue;
                }

                GameObject kickerObj = cp.TimeLineKickerObj.Target;
                if (kickerObj == null)
                    continue;

                TimeLineKicker kicker = kickerObj.getComponent<TimeLineKicker>();
                if (kicker == null)
                    continue;

                GameObject fsmObj = cp.MotionJackFsmObj.Target;
                if (fsmObj == null)
                    continue;

                MotionJackFsm fsm = fsmObj.getComponent<MotionJackFsm>();
                if (fsm == null)
                    continue;

                if (fsm.Layer.Count == 0)
                    continue;

                cp.kicker = kicker;
                cp.fsm = fsm;
                cp.isValid = true;
            }

            // Arms the resolved entries so the FSM watch starts with the first update.
            setControllable();
        }

        /// <summary>
        /// 起動制御可能なコントロールパラメータにチェックを入れる。
        /// </summary>
        void setControllable()
        {
            foreach( ControlParam cp in ControlList )
            {
                if (cp.isValid)
                    cp.isCheck = true;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        protected override void doAwake()
        {
            // The ControlList is resolved before the child scan. Only direct children are scanned,
            // and a child is listed only if it has a TimeLineKicker and a valid Timeline.
            base.doAwake();

            setupControlList();

            // GameObject以下の子の情報を取得
            foreach ( Transform t in GameObject.Transform.Children)
            {
                // TimeLineKickerを探す
                TimeLineKicker kicker = t.GameObject.getComponent<TimeLineKicker>();
                if (kicker != null)
                {
                    // Timelineを探す
                    Timeline tl = t.GameObject.getComponent<Timeline>();
                    // Both lists grow in step, so each index pairs a kicker with its Timeline.
                    if (tl != null && tl.ValidTimeline)
                    {
                        AllKickerList.Add(kicker);
                        TimelineList.Add(tl);
                    }
                }
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public override void update()
        {
            base.update();

            foreach (ControlParam cp in ControlList)
            {
                // Only armed entries are read, which keeps entries with unresolved fsm or kicker
                // out of use. After a kick, isCheck is cleared, and only setControllable re-arms
                // it, through kickAll.
                if ( cp.isCheck )
                {
                    // FSMのコンディション起動
                    if ( cp.fsm.queryExecute( 0 ) )
                    {
                        // 対象のＦＳＭステートが起動してきたらキック
                        if ( cp.fsm.getCurrentState( 0 ) == cp.CheckFsmState )
                        {
                            cp.kicker.requestKick();
                            cp.isCheck = false;
                        }
                    }
                }
            }

            // Recomputed every frame: the flag becomes true if any collected timeline is in PLAY.
            IsTimelinePlaying = false;
            foreach (Timeline tl in TimelineList)
            {
                if (tl != null && tl.PlayState == via.timeline.PlayState.PLAY)
                {
                    IsTimelinePlaying = true;
                    break;
                }
            }
            // Auto blink is restored only if kickAll turned it off, and only once no timeline is
            // playing.
            if (!IsTimelinePlaying && IsHandLightAutoBlinkDisabled) {
                BlinkController.AutoBlinkEnable = true;
                IsHandLightAutoBlinkDisabled = false;
            }
        }

        /// <summary>
        /// 遅延後更新
        /// </summary>
        public override void lateUpdate()
        {
            base.lateUpdate();

            if ( TimeLineStateChecker.isUse() )
            {
                TimeLineStateChecker.setup();
                // IsKicked makes this one-shot. For example, with KickStateNo 2, the target's
                // number moving from 1 to 2 triggers exactly one kickAll, and later matches are
                // ignored.
                if (TimeLineStateChecker.isValid && !TimeLineStateChecker.IsKicked && TimeLineStateChecker.checkTargetStateNo())
                {
                    kickAll();
                    TimeLineStateChecker.IsKicked = true;
                }
            }
        }
    }
}
