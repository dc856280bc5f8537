/*
 * Picks spoken lines for a speaker object from an FSM action. start resolves the speaker, each
 * state's target and interaction objects, and each state's message shares, and update then
 * re-evaluates the states every frame. Each state combines its enabled conditions into a single
 * match or mismatch result: distance to the target, the target's current action and how long it
 * has run, the interaction in progress, and how long ago given messages were spoken. That branch
 * either links onward or speaks. A spoken line is drawn by weighted chance and throttled by a
 * per-state interval, may set the speaker's breath and an upper-body motion, and can end the
 * action once it finishes.
 */
namespace app.fsm
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using via;
    using via.attribute;
    using via.fsm;
    using via.navigation;
    using via.physics;
    
    /// <summary>
    /// Walks StateList each frame from state 0, following next-state links until a state without an
    /// enabled link speaks its match or mismatch line; state links can form a cycle, in which case
    /// the walk stops silently after as many steps as there are states.
    /// </summary>
    [DisplayName("appFsm.DialogueSet")]
    public class DialogueSet : via.fsm.Action
    {
        #region メンバ定義
        //--------------------
        //変数定義
        //--------------------
        
        /// <summary>
        /// 状態リスト
        /// </summary>
        public List<StateElement> StateList = new List<StateElement>();

        /// <summary>
        /// 発声オブジェクト
        /// </summary>
        public via.GameObject speakerObj
        {
            get; private set;
        } = null;
        /// <summary>
        /// SpeakerObj is tried first in start; when its target is null, SpeakerObjID and
        /// SpeakerObjContainer go to GameManager.getCharacter instead, and if both give nothing
        /// start sets nothing up and update returns early every frame.
        /// </summary>
        [DataMember]
        GameObjectRef SpeakerObj;
        [DataMember]
        ObjectID SpeakerObjID = new ObjectID();
        [DataMember]
        ObjectManager.SelectableContainerObjectName SpeakerObjContainer = new ObjectManager.SelectableContainerObjectName();

        /// <summary>
        /// このオーダーリストの基本の発声優先度
        /// </summary>
        [Description("このオーダーリストの基本の発声優先度")]
        public int Priority = 100;

        /// <summary>
        /// 特殊：発声してロックする、ロック解除して発声する
        /// </summary>
        [Description("特殊：発声してロックする、ロック解除して発声する")]
        public DialogueManager.SpeakLockType SpeakLockUnlock = DialogueManager.SpeakLockType.NoEffect;

        /// <summary>
        /// Taken from the speaker in start and read through the owner reference by
        /// DialogueMessageSet.speak when a breath setting is enabled; while it is null breath
        /// settings have no effect.
        /// </summary>
        public NpcBreathController NpcBreathControl
        {
            get; private set;
        } = null;

        /// <summary>
        /// Taken from the speaker in start and used by DialogueMessageSet.setOverrideAction to push
        /// upper-body dialogue motions onto the Dialogue slot.
        /// </summary>
        public OverrideActionController OverrideActionController
        {
            get; private set;
        } = null;

        /// <summary>
        /// Walk cursor; update resets it to 0 every frame, so the state reached on one frame has no
        /// bearing on the next.
        /// </summary>
        private int _CurrentStateNo = 0;
        /// <summary>
        /// Index of the last state whose next-state link was followed in the current walk, or -1
        /// when state 0 itself speaks; speak falls back to that state's messages.
        /// </summary>
        private int _OldStateNo = -1;
        /// <summary>
        /// Which branch of the _OldStateNo state made the link: true for its match link, false for
        /// its mismatch link; speak replays that same branch.
        /// </summary>
        private bool _OldStateMatch = false;

        /// <summary>
        /// Fetched once in start; the wait check also counts a turning player as waiting.
        /// </summary>
        private IPlayerStatus _PlayerStatus = null;
        /// <summary>
        /// These five are copied from DialogueManager at the top of every update and added to a
        /// target's time only when the target is tagged Player, one timer per action kind.
        /// </summary>
        private float _PlayerWaitTimer = 0.0f;
        private float _PlayerWalkTimer = 0.0f;
        private float _PlayerRunTimer = 0.0f;
        private float _PlayerAttackTimer = 0.0f;
        private float _PlayerDamageTimer = 0.0f;

        [DataMember]
        [MultilineTextBox]
        private string _Comment = "";

        /// <summary>
        /// 比較の種類
        /// </summary>
        public enum CompareType
        {
            /// <summary>
            /// Compares squared distances with exact float equality, so it passes only when both
            /// values are identical.
            /// </summary>
            Equal,
            /// <summary>
            /// Inclusive: passes when the squared distance is at most the squared threshold, e.g.
            /// threshold 5 with the target offset by (3,4) gives 25 &lt;= 25.
            /// </summary>
            LessThan,
            /// <summary>
            /// Inclusive as well: passes when the squared distance is at least the squared
            /// threshold.
            /// </summary>
            GreaterThan,
        }

        [Serializable]
        public class BaseParam
        {
            /// <summary>
            /// Each optional condition, link, message and breath setting is ignored while this is
            /// false; DialogueMessageSet also clears it on messages with an empty ID at setup and
            /// on a non-looping message once it is spoken.
            /// </summary>
            public bool IsEnable = false;
        }

        /// <summary>
        /// 発声の条件設定
        /// </summary>
        [Serializable]
        public class ConditionSet
        {
            /// <summary>
            /// Resolved in start from TargetObj, then from TargetObjID and TargetObjContainer;
            /// while it stays null every condition of the state is skipped and the state counts as
            /// a match.
            /// </summary>
            public via.GameObject targetObj { get; set; } = null;
            
            public GameObjectRef TargetObj;

            [DataMember]
            public ObjectID TargetObjID = new ObjectID();
            [DataMember]
            public ObjectManager.SelectableContainerObjectName TargetObjContainer = new ObjectManager.SelectableContainerObjectName();
            /// <summary>
            /// 距離条件
            /// </summary>
            public DistanceParam Distance;

            [Serializable]
            public class DistanceParam : BaseParam
            {
                public CompareType Operator = CompareType.Equal;
                /// <summary>
                /// Compared in squared form against the speaker-to-target distance, so a negative
                /// value behaves like its positive counterpart.
                /// </summary>
                public float Distance = 0.0f;
            }

            /// <summary>
            /// 対象者の行動条件
            /// </summary>
            public ActionNormalParam TargetAction;

            [Serializable]
            public class ActionNormalParam : BaseParam
            {
                /// <summary>
                /// The flags are alternatives: the condition passes when any enabled flag matches
                /// the target's current status, and each matching flag adds the action time again
                /// before the comparison with ElapsedTime.
                /// </summary>
                public bool IsWait = false;
                public bool IsWalk = false;
                public bool IsRun = false;
                public bool IsAttack = false;
                public bool IsDamage = false;
                /// <summary>
                /// Minimum time the summed action time must reach, e.g. a non-player whose current
                /// action has run 0.8 s fails with 1.0 and passes once it reaches 1.0.
                /// </summary>
                public float ElapsedTime = 0.0f;
            }

            /// <summary>
            /// 対象者のインタラクト条件
            /// </summary>
            public ActionInteractParam Interact;

            [Serializable]
            public class ActionInteractParam : BaseParam
            {
                [DataMember]
                GameObjectRef InteractObj;
                /// <summary>
                /// Set by setup to the InteractObjectBase found on the resolved object or, failing
                /// that, on one of its children; while it is null the interaction condition can
                /// never pass.
                /// </summary>
                [Hide]
                public InteractObjectBase SearchObject = null;
                [DataMember]
                ObjectID InteractObjID = new ObjectID();
                [DataMember]
                ObjectManager.SelectableContainerObjectName InteractObjContainer = new ObjectManager.SelectableContainerObjectName();

                public GameObject interactObj { get; private set; }

                /// <summary>
                /// Called from DialogueSet.start for each state and does nothing while IsEnable is
                /// false, so enabling the condition after start leaves SearchObject unset.
                /// </summary>
                public void setup()
                {
                    if (IsEnable)
                    {
                        interactObj = InteractObj.Target;
                        if (interactObj == null)
                        {
                            GameObject temp = null;
                            GameManager.getCharacter(InteractObjID, InteractObjContainer, ref temp);
                            interactObj = temp;
                        }
                        if (interactObj != null)
                        {
                            var findInteractMain = interactObj.getComponent<InteractObjectBase>();
                            if (findInteractMain == null)
                            {
                                //自分に見つからなかったら、子供探索につっこむ
                                findInteractMain = Util.getComponentInChildren<InteractObjectBase>(interactObj);
                            }
                            if (findInteractMain != null)
                            {
                                SearchObject = findInteractMain;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// 対象者のメッセージ条件
            /// </summary>
            public PreviousMessageParam PreviousMessage;

            [Serializable]
            public class PreviousMessageParam : BaseParam
            {
                [Serializable]
                public class MessageParam
                {
                    [MessageId]
                    [Description("前回発声したメッセージID（メッセージの管理エクセル参照）")]
                    public Guid MessageID = Guid.Empty;

                    [Description("続けて発声する場合、何秒待つか（前回の発声直後からのカウント）")]
                    public float WaitTime = 0.5f;
                }

                /// <summary>
                /// The condition passes as soon as any entry's history time from DialogueManager
                /// for the speaker and that message reaches its WaitTime; an empty list makes the
                /// enabled condition always fail.
                /// </summary>
                public List<MessageParam> PreviousMessageList = new List<MessageParam>();
            }

            /// <summary>
            /// 対象のメッセージ条件
            /// </summary>
            public TargetMessageParam TargetMessage;

            [Serializable]
            public class TargetMessageParam : BaseParam
            {
                [Serializable]
                public class MessageParam
                {
                    public via.GameObject targetObj { get; set; } = null;
                    public GameObjectRef TargetObj;
                    [DataMember]
                    public ObjectID TargetObjID = new ObjectID();
                    [DataMember]
                    public ObjectManager.SelectableContainerObjectName TargetObjContainer = new ObjectManager.SelectableContainerObjectName();

                    [Description("対象が発声したメッセージID（メッセージの管理エクセル参照）")]
                    [MessageId]
                    public Guid MessageID = Guid.Empty;

                    [Description("続けて発声する場合、何秒待つか（対象の発声直後からのカウント）")]
                    public float WaitTime = 0.5f;
                }

                /// <summary>
                /// Same rule as PreviousMessageList, but each entry checks the history of its own
                /// targetObj instead of the speaker.
                /// </summary>
                public List<MessageParam> TargetMessageList = new List<MessageParam>();

                /// <summary>
                /// Resolves each entry's targetObj from its reference, then from its ID and
                /// container, only while the condition is enabled.
                /// </summary>
                public void setup()
                {
                    if (IsEnable)
                    {
                        foreach (var msg in TargetMessageList)
                        {
                            msg.targetObj = msg.TargetObj.Target;
                            if (msg.targetObj == null)
                            {
                                GameObject temp = null;
                                GameManager.getCharacter(msg.TargetObjID, msg.TargetObjContainer, ref temp);
                                msg.targetObj = temp;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 次の状態情報
        /// </summary>
        [Serializable]
        public class NextStateParam : BaseParam
        {
            /// <summary>
            /// Index of the next state; when NextStateLabel names an existing state update
            /// overwrites this with that index before use, and any negative value makes the walk
            /// step to the following state in the list.
            /// </summary>
            public int NextStateNo = -1;
            public string NextStateLabel = "";
        }

        /// <summary>
        /// 発声メッセージ情報
        /// </summary>
        [Serializable]
        public class DialogueMessageSet
        {
            /// <summary>
            /// イベント設定
            /// </summary>
            public EventParam Event;

            [Serializable]
            public class EventParam
            {
                [Serializable]
                public class MessageParam : BaseParam
                {
                    [Description("メッセージ表示設定\nプリセットに上書きされる。\n何も指定なしでメッセージに設定されている\nプリセットそのまま使用。")]
                    public DrawMessageParam Setting;

                    [Description("発声するメッセージID（メッセージの管理エクセル参照）")]
                    [MessageId]
                    public Guid MessageID = Guid.Empty;

                    /// <summary>
                    /// A relative weight rather than a percentage: setup divides it by the sum of
                    /// the enabled weights in the same list, so two messages at 100 get half each.
                    /// </summary>
                    [Description("確率")]
                    public int Probability = 100;

                    [Description("上半身にオーバーライドするアニメーション番号\n（UpperbodyLayerControllerのSpeakClipList。負なら無効）")]
                    public int UpperBodyMotionID = -1;

                    /// <summary>
                    /// Cumulative share in 0..1 computed by setup, not the message's own chance;
                    /// speak picks the first enabled message whose value is at or above one random
                    /// draw.
                    /// </summary>
                    public float CalculatedProbability { get; set; } = 0.0f;
                }

                [Description("条件が繰り返し合致しても、連続で発声させないための間隔")]
                public float IntervalTime = 20.0f;

                /// <summary>
                /// Makes speak keep the spoken handle in _CheckEndMsgHandle; DialogueSet.update
                /// ends the action once that handle reports IsEnd.
                /// </summary>
                [Description("一度発声したらアクションエンドする")]
                public bool OneMessageActionEnd = false;

                [Description("一度発声しても、IsEnableを消さない")]
                public bool IsLoop = false;

                public List<MessageParam> MatchMessageList = new List<MessageParam>();
                public List<MessageParam> MismatchMessageList = new List<MessageParam>();

                /// <summary>
                /// Counted down in DialogueSet.update for every state whichever state is walked,
                /// and reset to 0 by setup so the first line is not delayed.
                /// </summary>
                private float _IntervalTimer = 0.0f;

                public void setIntervalTimer()
                {
                    _IntervalTimer = IntervalTime;
                }

                /// <summary>
                /// Subtracts each frame's elapsed seconds until the value reaches zero or below,
                /// e.g. IntervalTime 20 blocks the next line for about 20 seconds after speaking.
                /// </summary>
                public void updateIntervalTimer()
                {
                    if (_IntervalTimer > 0.0f)
                    {
                        _IntervalTimer -= via.Application.ElapsedSecond;
                    }
                }

                public bool canSpeak()
                {
                    return (_IntervalTimer <= 0.0f);
                }

                /// <summary>
                /// Turns each list's weights into cumulative shares: enabled messages with an empty
                /// ID are disabled, the rest get the running sum of Probability, and every entry is
                /// then divided by the total. Example: weights 50, 30, 20 give 0.5, 0.8 and 1.0, so
                /// a draw of 0.65 picks the second message.
                /// </summary>
                public void setup(via.GameObject speakerObj)
                {
                    Action<List<MessageParam>> lambdaSet = (list) =>
                    {
                        int sumProb = 0;

                        // 有効な確率を累積してsumProbに格納
                        foreach (var msg in list)
                        {
                            if (msg.IsEnable)
                            {
                                if (msg.MessageID == Guid.Empty)
                                {
                                    msg.IsEnable = false;
                                    msg.CalculatedProbability = 0.0f;
                                }
                                else
                                {
                                    sumProb += msg.Probability;
                                    msg.CalculatedProbability = sumProb;
                                }
                            }
                        }

                        // 全部有効状態で確率を再格納
                        foreach (var msg in list)
                        {
                            // Skipped when no enabled message has any weight, so the values are
                            // left as they are instead of being divided by a zero total.
                            if (sumProb > 0)
                            {
                                msg.CalculatedProbability /= sumProb;
                            }
                            // Every message in the list, enabled or not, is bound to the speaker
                            // and stays on screen until its sound ends.
                            msg.Setting.SpeakerGameObject = speakerObj;
                            msg.Setting.IsDispUntilSoundEnd = true;
                        }
                    };

                    _IntervalTimer = 0.0f;
                    lambdaSet(MatchMessageList);
                    lambdaSet(MismatchMessageList);
                }
            }

            /// <summary>
            /// ブレス設定
            /// </summary>
            public BreathParam MatchBreath;
            public BreathParam MissmatchBreath;

            [Serializable]
            public class BreathParam : BaseParam
            {
                public NpcBreathController.ConditionType ConditionType = NpcBreathController.ConditionType.Normal;
                public float BreathSpeed = 0.0f;

                // メインブレス設定
                public bool SetBreathLoop;

                // 一度設定が行われた事を通知
                [Hide]
                public bool IsSetBreath;
            }

            private app.AI.ThinkBase _Think;
            private DialogueManager.SpeakLockType _SpeakLockType;
            private DialogueSet _OwnerComponent;
            [Hide]
            public MessageSystem.Handle _MsgHandle;
            [Hide]
            public MessageSystem.Handle _CheckEndMsgHandle;

            /// <summary>
            /// The lock type is copied here, so changing SpeakLockUnlock after start does not
            /// affect these messages.
            /// </summary>
            public void setup(via.GameObject speakerObj, DialogueSet speakerComponent)
            {
                _Think = speakerObj.getComponent<app.AI.ThinkBase>();
                _OwnerComponent = speakerComponent;
                _SpeakLockType = speakerComponent.SpeakLockUnlock;
                Event.setup(speakerObj);

            }

            /// <summary>
            /// 指定のイベントを発声させる
            /// </summary>
            public bool speak(int index, int priority)
            {
                if(!Event.canSpeak())
                {
                    // 時間制約などで発声できないので終わる
                    return false;
                }

                // 発声するイベントのリスト、ブレスの情報
                List<EventParam.MessageParam> eventList = Event.MatchMessageList;
                // Any index other than Missmatch, including Match, uses the match list and match
                // breath.
                BreathParam breath = MatchBreath;

                // indexによって変更する
                if(index == (int)DialogueManager.DialogueActionType.Missmatch)
                {
                    eventList = Event.MismatchMessageList;
                    breath = MissmatchBreath;
                }

                NpcBreathController speakerBreathCon = null;
                // Breath is applied after the interval check but before a message is drawn, so it
                // still takes effect when no line ends up spoken.
                if(breath.IsEnable && _OwnerComponent != null)
                {
                    speakerBreathCon = _OwnerComponent.NpcBreathControl;
                    if(speakerBreathCon != null)
                    {
                        if (breath.SetBreathLoop || !breath.IsSetBreath)
                        {
                            // ループ設定されていれば再設定、されていなければ初回なので設定しておく
                            speakerBreathCon.npcCondition = breath.ConditionType;
                            speakerBreathCon.breathSpeed = breath.BreathSpeed;
                            breath.IsSetBreath = true;
                        }
                    }
                }

                if (eventList.Count > 0)
                {
                    // One draw serves the whole list. Shares are not recomputed when a message is
                    // disabled, so with 0.5, 0.8 and 1.0 and the first disabled, a draw of 0.3
                    // goes to the second, giving it an 80% chance; with the last disabled, draws
                    // above 0.8 speak nothing.
                    var randF = Util.getRandF(0.0f, 1.0f);
                    foreach (var msg in eventList)
                    {
                        if (msg.IsEnable && (randF <= msg.CalculatedProbability))
                        {
                            _MsgHandle = null;
                            // 実際に発声する
                            if (SingletonBehavior<DialogueManager>.Instance)
                            {
                                _MsgHandle = SingletonBehavior<DialogueManager>.Instance.speak(msg.Setting.SpeakerGameObject, msg.MessageID, msg.Setting, priority, _SpeakLockType);
                            }

                            // A null handle means the line was not spoken; the method returns
                            // false without trying other messages and without starting the
                            // interval.
                            if (_MsgHandle != null)
                            {
                                // 発声でき次第削除する＝再生されなくなる
                                if (!Event.IsLoop)
                                {
                                    msg.IsEnable = false;
                                }

                                // 1個でも発声し終わったらアクションエンド設定
                                if (Event.OneMessageActionEnd)
                                {
                                    _CheckEndMsgHandle = _MsgHandle;
                                }

                                // 続けて発声させないために指定の秒数を待つ
                                Event.setIntervalTimer();

                                if (msg.UpperBodyMotionID >= 0)
                                {
                                    setOverrideAction(msg.UpperBodyMotionID);
                                }

                                return true;
                            }

                            // msgが検索できた時点でループ終了する
                            return false;
                        }
                    }
                }

                // ブレス設定はすぐに終わる
                return false;
            }

            /// <summary>
            /// Builds a layer action from the controller's Dialogue-slot motion bank and joint mask
            /// with the given motion number, then pushes it as that slot's base action.
            /// </summary>
            private void setOverrideAction(int motionID)
            {
                if (_OwnerComponent == null) { return; }

                OverrideActionController onActCon = _OwnerComponent.OverrideActionController;

                OverrideAction actionClip = null;
                if (motionID >= 0)
                {
                    actionClip = new OverrideLayerAction(
                        onActCon.getMotionBankID(OverrideAction.Slot.Dialogue),
                        (uint)motionID,
                        onActCon.getJointMaskID(OverrideAction.Slot.Dialogue)
                        );
                }
                if(actionClip != null)
                {
                    onActCon.pushBaseAction(OverrideAction.Slot.Dialogue, actionClip);
                }
            }
        }

        /// <summary>
        /// One node of the walk: Condition decides match or mismatch, and the chosen branch either
        /// follows its NextStateParam when that is enabled or speaks from Dialogue.
        /// </summary>
        [Serializable]
        public class StateElement
        {
            /// <summary>
            /// ステート名
            /// </summary>
            [Description("状態ラベル")]
            public string StateLabel = "";
            public ConditionSet Condition;
            public NextStateParam MatchNextState;
            public NextStateParam MismatchNextState;
            public DialogueMessageSet Dialogue;
        }

        //--------------------
        //基本メソッド
        //--------------------
        /// 開始処理
        public override void start(ActionArg arg)
        {
            // start must run before update: it resolves every object the conditions read and
            // builds the cumulative message shares.
            speakerObj = SpeakerObj.Target;
            if( speakerObj == null )
            {
                GameObject temp = null;
                GameManager.getCharacter(SpeakerObjID, SpeakerObjContainer, ref temp);
                speakerObj = temp;
            }
            if (speakerObj == null)
            {
                return;
            }

            NpcBreathControl = speakerObj.getComponent<NpcBreathController>();
            OverrideActionController = speakerObj.getComponent<OverrideActionController>();

            foreach (var st in StateList)
            {
                //ターゲットゲームオブジェクトの保存
                st.Condition.targetObj = st.Condition.TargetObj.Target;
                if ( st.Condition.targetObj == null )
                {
                    GameObject temp = null;
                    GameManager.getCharacter(st.Condition.TargetObjID, st.Condition.TargetObjContainer, ref temp);
                    st.Condition.targetObj = temp;
                }

                // ターゲットメッセージに渡す先にもセット
                st.Condition.Interact.setup();
                st.Condition.TargetMessage.setup();
                st.Dialogue.setup(speakerObj, this);
            }

            // ゲーム内のプレイヤーのステータスを取得
            _PlayerStatus = Util.getCharacterStatus<IPlayerStatus>(GameManager.getPlayer());
        }

        /// 更新処理
        public override void update(ActionArg arg)
        {
            // 一度発声完了してアクションエンドしたか
            foreach(var state in StateList)
            {
                // Checked first and for every state, so the action ends as soon as any kept handle
                // has finished, before the speaker check or any condition runs this frame.
                if(state.Dialogue.Event.OneMessageActionEnd
                    && state.Dialogue._CheckEndMsgHandle != null
                    && state.Dialogue._CheckEndMsgHandle.IsEnd()
                    )
                {
                    arg.notifyActionEnd();
                    return;
                }
            }

            // 発声オブジェクトが無ければ終了する
            if (speakerObj == null)
            {
                return;
            }

            // タイマー更新
            foreach (var state in StateList)
            {
                // Every state's interval counts down each frame, not only the states the walk
                // reaches.
                state.Dialogue.Event.updateIntervalTimer();
            }

            // 今のプレイヤーの残り時間を取得
            _PlayerWaitTimer = SingletonBehavior<DialogueManager>.Instance.PlayerWaitTimer;
            _PlayerWalkTimer = SingletonBehavior<DialogueManager>.Instance.PlayerWalkTimer;
            _PlayerRunTimer = SingletonBehavior<DialogueManager>.Instance.PlayerRunTimer;
            _PlayerAttackTimer = SingletonBehavior<DialogueManager>.Instance.PlayerAttackTimer;
            _PlayerDamageTimer = SingletonBehavior<DialogueManager>.Instance.PlayerDamageTimer;

            // The walk restarts at state 0 with no linking state on every frame.
            _CurrentStateNo = 0;
            _OldStateNo = -1;

            int visitCount = 0;
            // An empty StateList, or a link to an index at or past Count, also ends the walk
            // without speaking.
            while (_CurrentStateNo < StateList.Count && visitCount++ < StateList.Count)
            {
                int nextIndex = -1;

                var state = StateList[_CurrentStateNo];

                // Starts true and is cleared only by an enabled condition that fails, so a state
                // with no enabled conditions always takes its match branch.
                bool isMatch = true;

                if (state.Condition.targetObj != null)
                {
                    var targetObj = state.Condition.targetObj;

                    //----発声パラメータの条件を調べる----
                    // 対象との距離
                    if (state.Condition.Distance.IsEnable)
                    {
                        bool bCheck = false;
                        var param = state.Condition.Distance;

                        // Both sides are squared, which avoids a square root while ordering the
                        // same way as plain distances.
                        var distSq = MathEx.lengthSq(targetObj.Transform.Position - speakerObj.Transform.Position);
                        var stateDistSq = param.Distance * param.Distance;

                        switch (param.Operator)
                        {
                            case CompareType.Equal:
                                bCheck = (distSq == stateDistSq);
                                break;
                            case CompareType.LessThan:
                                bCheck = (distSq <= stateDistSq);
                                break;
                            case CompareType.GreaterThan:
                                bCheck = (distSq >= stateDistSq);
                                break;
                        }

                        if (!bCheck)
                        {
                            isMatch = false;
                        }
                    }

                    // 対象の行動
                    if (state.Condition.TargetAction.IsEnable)
                    {
                        bool bCheck = false;
                        var param = state.Condition.TargetAction;

                        var chara = Util.getCharacterStatus<ICharacterStatus>(targetObj);
                        // When the target has no character status this condition is not evaluated
                        // and leaves isMatch unchanged.
                        if(chara != null)
                        {
                            CommandActionController targetCAC = null;
                            float remainingTime = 0.0f;
                            float currentElapsedTime = 0.0f;
                            bool isPlayer = false;

                            // Only non-player targets use their current command action's
                            // activeTimer; for the player the time comes from the DialogueManager
                            // player timers instead.
                            if (targetObj.Tag == "Player")
                            {
                                isPlayer = true;
                            }
                            else
                            {
                                targetCAC = targetObj.getComponent<CommandActionController>();
                                if (targetCAC != null
                                    && targetCAC.currentAction != null
                                    )
                                {
                                    currentElapsedTime = targetCAC.currentAction.activeTimer;
                                }
                            }

                            // 待機
                            if (param.IsWait)
                            {
                                if (chara.IsIdle && !chara.IsAttack)
                                {
                                    bCheck = true;
                                    remainingTime += currentElapsedTime;
                                    if (isPlayer)
                                    {
                                        remainingTime += _PlayerWaitTimer;
                                    }
                                }
                                // A turning player counts as waiting even when not idle; when idle
                                // as well, the wait timer is added twice.
                                if (isPlayer && _PlayerStatus.IsTurn)
                                {
                                    bCheck = true;
                                    remainingTime += _PlayerWaitTimer;
                                }
                            }

                            // 踏破
                            if (param.IsWalk && chara.IsMoveWalk)
                            {
                                bCheck = true;
                                remainingTime += currentElapsedTime;
                                if (isPlayer)
                                {
                                    remainingTime += _PlayerWalkTimer;
                                }
                            }

                            // 突走
                            if (param.IsRun && chara.IsMoveRun)
                            {
                                bCheck = true;
                                remainingTime += currentElapsedTime;
                                if (isPlayer)
                                {
                                    remainingTime += _PlayerRunTimer;
                                }
                            }

                            // 攻撃
                            if (param.IsAttack && chara.IsAttack)
                            {
                                bCheck = true;
                                remainingTime += currentElapsedTime;
                                if (isPlayer)
                                {
                                    remainingTime += _PlayerAttackTimer;
                                }
                            }

                            // ダメージ
                            if (param.IsDamage && chara.IsDamage)
                            {
                                bCheck = true;
                                remainingTime += currentElapsedTime;
                                if (isPlayer)
                                {
                                    remainingTime += _PlayerDamageTimer;
                                }
                            }

                            // 必要な残り時間以下ならその行動は終了しそうとする
                            if (bCheck && (remainingTime < param.ElapsedTime))
                            {
                                bCheck = false;
                            }

                            if (!bCheck)
                            {
                                isMatch = false;
                            }
                        }
                    }

                    // 対象のインタラクト
                    if (state.Condition.Interact.IsEnable)
                    {
                        bool bCheck = false;
                        var param = state.Condition.Interact;

                        // Without a SearchObject from setup, bCheck stays false and the condition
                        // fails.
                        if (param.SearchObject != null)
                        {
                            // During an interaction only the current interaction object counts;
                            // otherwise the object must appear in the list from
                            // getInteractAutoObjectList.
                            if(InteractManager.IsNowInteract)
                            {
                                if(InteractManager.NowInteractObject == param.SearchObject)
                                {
                                    bCheck = true;
                                }
                            }
                            else
                            {
                                // インタラクト開始した瞬間の対象を捉えているか確認する必要がある
                                var autoObject = InteractManager.getInteractAutoObjectList();
                                foreach (var obj in autoObject)
                                {
                                    if(obj == param.SearchObject)
                                    {
                                        bCheck = true;
                                        break;
                                    }
                                }
                            }
                        }

                        if (!bCheck)
                        {
                            isMatch = false;
                        }
                    }

                    // 発声者がこの前発声したメッセージとの対象
                    if (state.Condition.PreviousMessage.IsEnable)
                    {
                        bool bCheck = false;
                        var param = state.Condition.PreviousMessage;

                        foreach (var msg in param.PreviousMessageList)
                        {
                            var currentElapsedTime = SingletonBehavior<DialogueManager>.Instance.getLatestHistoryTime(speakerObj, msg.MessageID);
                            if (currentElapsedTime >= msg.WaitTime)
                            {
                                bCheck = true;
                                break;
                            }
                        }

                        if (!bCheck)
                        {
                            isMatch = false;
                        }
                    }

                    // 対象のがこの前発声したメッセージとの対象
                    if (state.Condition.TargetMessage.IsEnable)
                    {
                        bool bCheck = false;
                        var param = state.Condition.TargetMessage;

                        foreach (var msg in param.TargetMessageList)
                        {
                            var currentElapsedTime = SingletonBehavior<DialogueManager>.Instance.getLatestHistoryTime(msg.targetObj, msg.MessageID);
                            if (currentElapsedTime >= msg.WaitTime)
                            {
                                bCheck = true;
                                break;
                            }
                        }

                        if (!bCheck)
                        {
                            isMatch = false;
                        }
                    }
                }

                if (isMatch)
                {
                    if (state.MatchNextState.IsEnable)
                    {
                        var param = state.MatchNextState;
                        // The label is resolved on every visit and its index written back into
                        // NextStateNo; an empty or unknown label leaves NextStateNo as configured.
                        changeStateLabel2StateNo(param.NextStateLabel, ref param.NextStateNo);
                        // Recording the linking state lets speak fall back to this branch's
                        // messages if the state reached later cannot speak.
                        _OldStateNo = _CurrentStateNo;
                        nextIndex = param.NextStateNo;
                        _OldStateMatch = true;
                    }
                    else
                    {
                        // A branch without an enabled link ends the walk here, whether or not a
                        // line actually gets spoken.
                        speak(state, true);
                        return;
                    }
                }
                else
                {
                    if (state.MismatchNextState.IsEnable)
                    {
                        var param = state.MismatchNextState;
                        changeStateLabel2StateNo(param.NextStateLabel, ref param.NextStateNo);
                        _OldStateNo = _CurrentStateNo;
                        nextIndex = param.NextStateNo;
                        _OldStateMatch = false;
                    }
                    else
                    {
                        speak(state, false);
                        return;
                    }
                }

                // Negative targets, such as the default -1, step to the next state in the list.
                if(nextIndex >= 0)
                {
                    _CurrentStateNo = nextIndex;
                }
                else
                {
                    _CurrentStateNo += 1;
                }
            }
        }

        /// <summary>
        /// Tries the reached state's branch first. When that returns false because the interval is
        /// running, no enabled message is drawn or no handle comes back, it tries once with the
        /// linking state's branch. It makes only one fallback attempt and ignores that attempt's
        /// result.
        /// </summary>
        private void speak(StateElement state, bool match)
        {
            int index = match ? (int)DialogueManager.DialogueActionType.Match : (int)DialogueManager.DialogueActionType.Missmatch;
            if(state.Dialogue.speak(index, Priority))
            {
                // 発声出来た！
                return;
            }

            // 前回のステートがあれば指定の設定を発声しようとする
            if (_OldStateNo >= 0)
            {
                state = StateList[_OldStateNo];
                if (_OldStateMatch)
                {
                    state.Dialogue.speak((int)DialogueManager.DialogueActionType.Match, Priority);
                }
                else
                {
                    state.Dialogue.speak((int)DialogueManager.DialogueActionType.Missmatch, Priority);
                }
            }
        }

        /// <summary>
        /// Linear search by StateLabel: with repeated labels the first match wins, an empty label
        /// is not looked up, an unknown one logs a warning, and labelNo is written only on a hit.
        /// </summary>
        private bool changeStateLabel2StateNo(string labelName, ref int labelNo)
        {
            bool find = false;
            if (labelName != "")
            {
                int i = 0;
                foreach (var st in StateList)
                {
                    if (st.StateLabel == labelName)
                    {
                        labelNo = i;
                        find = true;
                        break;
                    }
                    ++i;
                }
                if (!find)
                {
                    via.debug.warningLine(labelName + " 存在しないStateLabelです ");
                }
            }
            return find;
        }
    }
    #endregion メンバ定義 ----
}
