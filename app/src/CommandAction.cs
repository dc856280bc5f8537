/*
 * Base class for character actions that turn command input into motion requests and track each
 * action's life cycle through a process step (InActive, Starting, Active, Ending). A subclass's
 * request() calls a helper such as requestAction, requestMotionFsmState, requestGrapple or
 * requestDoorAction, which starts the motion, grapple or door action and records what was
 * requested in RequestActionInfo. start() then rotates that record into CurrentActionInfo and
 * LastActionInfo. Motion callbacks registered per tag hash, and lateProcess() for grapple and door
 * actions, move the step forward and raise isActionEnd, which isPermitToNext reads. setup() must
 * run first, because every helper uses the components it fetches.
 */
using via;
using via.motion;
using System;
using System.Collections.Generic;
using app;

namespace app
{
    public abstract class CommandAction
    {
        /// <summary>
        /// アクション番号が無効の場合
        /// </summary>
        public const int InvalidActionNo = -1;

        /// <summary>
        /// アクションタイプが無効の場合
        /// </summary>
        public const int InvalidActionType = -1;

        /// <summary>
        /// コマンドIDが無効の場合
        /// </summary>
        public const int InvalidCommandID = 0;

        /// <summary>
        /// EventからのID
        /// </summary>
        public const int EventActionNo = -2;

        /// <summary>
        /// 無効なTag
        /// アクション継続等に使用
        /// </summary>
        protected const int InvalidTagHash = 0;

        protected const int TagHashHistoryNum = 16;

        /// <summary>
        /// アクション持ち主
        /// </summary>
        protected GameObject Owner;

        /// <summary>
        /// 目標物
        /// </summary>
        protected GameObject Target;

        /// <summary>
        /// モーション制御
        /// </summary>
        protected MotionManager MotionMgr;

        /// <summary>
        /// マルチレイヤー用モーションステートマシン
        /// </summary>
        MotionFsm MotionFsm;

        /// <summary>
        /// アクションコマンダー
        /// </summary>
        protected Command.CommandUpdater Commander;

        /// <summary>
        /// Receives motion requests, move and body direction and maximum rotate speed. The
        /// direction helpers skip their work when setup found none on the owner, but requestAction
        /// uses it without that check, so an action that calls requestAction needs this component
        /// on the owner.
        /// </summary>
        protected BasicAnimationController BasicAnimController;

        /// <summary>
        /// スムーズアニメーター
        /// </summary>
        protected SmoothAnimator SmoothAnim;

        /// <summary>
        /// アクションコントローラー
        /// </summary>
        protected CommandActionController ActionController;

        /// <summary>
        /// 持ち主ステータス
        /// </summary>
        protected ICharacterStatus Status;

        /// <summary>
        /// 拘束処理
        /// </summary>
        protected EnemyGrappleBase Grapple;

        /// <summary>
        /// 関所処理
        /// </summary>
        protected DoorEventActionController DoorAction;

        /// <summary>
        /// アクションの終了フラグ
        /// </summary>
        bool IsActionEnd = true;

        /// <summary>
        /// 自動でアクションの終了処理を行うフラグ
        /// </summary>
        protected bool IsAutoActionEnd = true;

        /// <summary>
        /// 使用したい他処理から呼び出されるTagハッシュリスト
        /// </summary>
        private List<uint> UseTagHashList = new List<uint>();

        /// <summary>
        /// カレントのアクション情報のキャッシュ
        /// </summary>
        private ActionInfo CurrentActionInfo = new ActionInfo();

        /// <summary>
        /// 前アクション情報のキャッシュ
        /// </summary>
        private ActionInfo LastActionInfo = new ActionInfo();

        /// <summary>
        /// リクエストを出したアクション情報のキャッシュ
        /// </summary>
        private ActionInfo RequestActionInfo = new ActionInfo();

        /// <summary>
        /// CommandIDのキャッシュ
        /// </summary>
        private uint CommonCommandId;

        /// <summary>
        /// アクションが行われている時間
        /// </summary>
        float ActiveTimer;

        /// <summary>
        /// 現在のアクションステップ
        /// </summary>
        ProcessType CurrentProcess;

        /// <summary>
        /// リクエストパラメータ
        /// </summary>
        protected RequestActionParam RequestParam = new RequestActionParam();

        /// <summary>
        /// リクエストモーションオプション
        /// </summary>
        SmoothAnimator.RequestOption AnimRequestOption = new SmoothAnimator.RequestOption();

        /// <summary>
        /// 対象物に対するリクエストを拒否するかどうか
        /// </summary>
        bool IsRejectInternalRequest;

        /// <summary>
        /// リクエストパラメータクラス
        /// </summary>
        protected class RequestActionParam
        {
            /// <summary>
            /// モーショングループID
            /// </summary>
            public MotionGroupID GroupID;

            /// <summary>
            /// モーションタグハッシュ
            /// </summary>
            public uint? TagHash = null;

            /// <summary>
            /// 使用するコマンドID
            /// </summary>
            public uint? CommandID = null;

            /// <summary>
            /// 移動方向
            /// </summary>
            public float MoveAngle;

            /// <summary>
            /// 回転速度
            /// </summary>
            public float RotateSpeed;

            /// <summary>
            /// 体軸の回転角
            /// </summary>
            public float RootAngle;

            /// <summary>
            /// 流用可能かどうか
            /// モーションを置き換えず手持ちのPlayingModeInfoを流用するかどうか
            /// </summary>
            public bool IsPlayingThrough;

            /// <summary>
            /// モーション補間モード
            /// </summary>
            public InterpolationMode? InterpolationMode = null;

            /// <summary>
            /// モーション補間フレーム
            /// </summary>
            public float? InterpolationFrame = null;

            /// <summary>
            /// Resets every field so one request's options never leak into the next;
            /// requestAction() calls this after copying the values out, or on rejecting the request.
            /// </summary>
            public void clear()
            {
                // GroupID takes precedence over TagHash in requestAction, so a field left set here
                // would redirect the next request.
                GroupID = null;
                TagHash = null;
                CommandID = null;
                MoveAngle = 0;
                RotateSpeed = 0;
                RootAngle= 0;
                IsPlayingThrough = false;
                InterpolationMode = null;
                InterpolationFrame = null;
            }
        }

        /// <summary>
        /// アクション情報のキャッシュ用
        /// </summary>
        class ActionInfo
        {
            /// <summary>
            /// Mirrors what a request helper records: a motion group, a tag hash, or a grapple or
            /// door flag.
            /// </summary>
            public MotionGroupID GroupID;
            public uint? TagHash;
            public bool IsGrapple;
            public bool IsDoor;

            /// <summary>
            /// A freshly cleared record is invalid, so a start() whose previous record is empty
            /// always goes through Starting.
            /// </summary>
            public bool isValid { get { return GroupID != null || TagHash != null || IsGrapple || IsDoor; } }

            public void clear()
            {
                GroupID = null;
                TagHash = null;
                IsGrapple = false;
                IsDoor = false;
            }

            /// <summary>
            /// Copies field by field so the three records stay separate objects. start() relies on
            /// this when it shifts Request into Current and Current into Last.
            /// </summary>
            public void copyTo(ActionInfo to)
            {
                to.GroupID = GroupID;
                to.TagHash = TagHash;
                to.IsGrapple = IsGrapple;
                to.IsDoor = IsDoor;
            }

            /// <summary>
            /// All four fields must match. For example, two tag requests with the same hash and no
            /// group are the same action, while the same hash with a group set on only one side is
            /// not.
            /// </summary>
            public bool isSame(ActionInfo target)
            {
                return
                    target.GroupID == GroupID &&
                    target.TagHash == TagHash &&
                    target.IsGrapple == IsGrapple &&
                    target.IsDoor == IsDoor;
            }
        }

        /// <summary>
        /// 実行ステップ
        /// </summary>
        protected enum ProcessType
        {
            /// <summary>
            /// 非実行
            /// </summary>
            InActive,

            /// <summary>
            /// 開始中
            /// </summary>
            Starting,

            /// <summary>
            /// 実行中
            /// </summary>
            Active,

            /// <summary>
            /// 終了中
            /// </summary>
            Ending
        }

        /// <summary>
        /// Compared with ActionCode.No in isPermitToNext to recognise the owner's idle action.
        /// </summary>
        public abstract int ID { get; }

        /// <summary>
        /// 実行リクエスト
        /// </summary>
        /// <param name="actionCode">アクションコード</param>
        /// <returns>boolean</returns>
        public abstract bool request(ActionCode actionCode);

        /// <summary>
        /// カレントのアクション番号
        /// </summary>
        public ActionCode currentCode { get; private set;}


        /// <summary>
        /// アクションタイプ
        /// </summary>
        public virtual Type actionType { get { return null; } }

        /// <summary>
        /// コマンドID
        /// </summary>
        public virtual uint commandID
        {
            get
            {
                // Resolved lazily from the "__"-prefixed ToString() name and cached.
                // InvalidCommandID (0) marks "not resolved yet", so a name that maps to 0 is
                // looked up again on every read.
                if (CommonCommandId == InvalidCommandID)
                {
                    CommonCommandId = Command.CommandUpdater.commandNameToId(commonCommandName);
                }

                return CommonCommandId;
            }
        }

        /// <summary>
        /// コマンド文字列
        /// </summary>
        private string commonCommandName { get { return "__" + ToString(); } }

        /// <summary>
        /// アクション実行中か
        /// </summary>
        public bool isActive { get { return CurrentProcess == ProcessType.Active; } }

        /// <summary>
        /// アクションが終了したかどうか
        /// </summary>
        public bool isActionEnd
        {
            get { return IsActionEnd; }
            protected set
            {
                // Setting true while Active moves the action to Ending, which processCoreExit
                // later turns into InActive. Setting it during Starting, or setting it false,
                // leaves the step alone.
                IsActionEnd = value;
                //実行中にアクション終了要求があったら終了処理を行わせる
                if (isActive && IsActionEnd)
                {
                    CurrentProcess = ProcessType.Ending;
                }
            }
        }

        /// <summary>
        /// アクション実行が可能かどうか
        /// アクション側でオーバーライドして独自の実行条件を記述する
        /// </summary>
        public virtual bool isSatisfy
        {
            get
            {
                // Without a command updater on the owner no command can be requested, so the
                // action is never satisfied.
                if (Commander == null)
                {
                    return false;
                }

                return Commander.isRequested(commandID);
            }
        }

        /// <summary>
        /// アイドルアクションかどうか
        /// </summary>
        public virtual bool isIdleAction { get { return false; } }

        /// <summary>
        /// アクションが行われている時間を取得する
        /// </summary>
        public float activeTimer { get { return ActiveTimer; } }

        /// <summary>
        /// 処理ステップ取得
        /// </summary>
        protected ProcessType currentProcess { get { return CurrentProcess; } }

        /// <summary>
        /// 内部リクエスト強制フラグ
        /// 強制だと同じアクションを複数インスタンスで持ってもだめになるので細かい調整用にしか使用しない
        /// </summary>
        private bool isForceInternalRequest { get { return false; } }

        /// <summary>
        /// セットアップ
        /// </summary>
        /// <param name="owner">持ち主オブジェクト</param>
        /// <param name="actionController">アクション制御クラス</param>
        public virtual void setup(GameObject owner, CommandActionController actionController)
        {
            Owner = owner;
            ActionController = actionController;

            MotionMgr = Owner.getComponent<MotionManager>();
            MotionFsm = Owner.getComponent<MotionFsm>();
            Commander = Owner.getComponent<Command.CommandUpdater>();
            Status = Util.getCharacterStatus<ICharacterStatus>(Owner);
            // Grapple and DoorAction stay null if the owner lacks them. requestGrappleCore and
            // requestDoorAction then refuse, so IsGrapple and IsDoor are set only when the
            // component exists, which is what lets lateProcess and end use them without null
            // checks.
            Grapple = Owner.getComponent<EnemyGrappleBase>();
            DoorAction = Owner.getComponent<DoorEventActionController>();
            BasicAnimController = Owner.getComponent<BasicAnimationController>();

            SmoothAnim = Owner.getComponent<SmoothAnimator>();

            // MotionMgr経由にすることでモーションリスタートに対応する
            if (MotionMgr != null)
            {
                // registerProcess is virtual, so the tag hashes and callbacks a subclass adds
                // there (as Attack and Walk do) are what reach the motion manager.
                MotionMgr.addOwnerDelegates((param) => registerProcess(param));
            }
        }
        /// <summary>
        /// 実行前の処理
        /// </summary>
        /// <param name="target">対象物</param>
        public virtual void ready(GameObject target)
        {
            // Clears the rejection raised by end(), so requests toward the new target are accepted
            // again.
            Target = target;
            IsRejectInternalRequest = false;
        }

        /// <summary>
        /// アクション開始処理
        /// </summary>
        /// <param name="actionCode">カレントのアクションコード</param>
        public virtual void start(ActionCode actionCode)
        {
            // Assigned through the property; setting false never changes the process step.
            isActionEnd = false;
            currentCode = actionCode;
            // Restarts at 0 and grows only in processCoreRun.
            ActiveTimer = 0;

            //アクションの情報を循環させる
            CurrentActionInfo.copyTo(LastActionInfo);
            // After these lines Last holds the previous action, Current holds the one just
            // requested, and Request is empty for the next request.
            RequestActionInfo.copyTo(CurrentActionInfo);
            RequestActionInfo.clear();

            //直前のアクション情報が有効かつカレントのアクションと同じなら
            //アクションの開始処理を行わない

            //有効な情報かつ同じアクションかどうか
            if (LastActionInfo.isValid && CurrentActionInfo.isSame(LastActionInfo))
            {
                //直前のアクションが終了処理待ちならActiveに戻す
                if (CurrentProcess == ProcessType.Ending)
                    CurrentProcess = ProcessType.Active;
                else
                    CurrentProcess = ProcessType.Starting;
            }
            //違うアクションなら開始処理へ移行
            else
            {
                // A different action, or a missing previous record, restarts from Starting, and
                // the motion's Enter or Run callback or lateProcess moves it to Active. By
                // contrast, repeating the same tag hash while the earlier run is Ending resumes
                // Active without a new start phase.
                CurrentProcess = ProcessType.Starting;
            }

            // Drops any rejection left by the previous action's end(), so this action's own
            // requests go through.
            IsRejectInternalRequest = false;
        }

        /// <summary>
        /// アクション実行中の処理
        /// </summary>
        public virtual void process()
        {
        }

        /// <summary>
        /// アクション後半の処理
        /// </summary>
        public virtual void lateProcess()
        {
            // Actions that turn auto end off (Idle and Move do so in start()) skip all of the
            // grapple and door transitions below.
            if (IsAutoActionEnd)
            {
                //アクションが終了したかどうかをタイミングをずらしてチェック
                if (CurrentActionInfo.IsGrapple)
                {
                    // Grapple requests record no tag hash and register no motion callbacks, so
                    // these checks drive the step instead. Starting becomes Active once the
                    // grapple is running, and Active ends once the grapple reports it has
                    // finished.
                    switch (CurrentProcess)
                    {
                        //開始処理中に拘束モーションが始まったら処理中フラグを立てる
                        case ProcessType.Starting:
                            if (Grapple.isGrapple)
                            {
                                CurrentProcess = ProcessType.Active;
                            }
                            break;

                        //実行中は拘束処理が終わったら終了させる
                        case ProcessType.Active:
                            // Setting isActionEnd while Active also moves the step to Ending
                            // through the setter.
                            if(IsAutoActionEnd && Grapple.isEnd())
                            {
                                isActionEnd = true;
                            }
                            break;
                    }
                }
                else if(CurrentActionInfo.IsDoor)
                {
                    // Door actions follow the same pattern: Starting becomes Active once the door
                    // action is no longer stopped, and Active ends once it reports its action end.
                    switch (CurrentProcess)
                    {
                        //開始中に関所が停止していなければ実行中に移行
                        case ProcessType.Starting:
                            if (!DoorAction.isStop)
                            {
                                CurrentProcess = ProcessType.Active;
                            }
                            break;

                        //関所アクションが終了したらアクション終了
                        case ProcessType.Active:
                            if (IsAutoActionEnd && DoorAction.isActionEnd)
                            {
                                isActionEnd = true;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// アクション終了時の処理
        /// </summary>
        public virtual void end()
        {
            // Raising the flag first moves an Active action to Ending through the setter.
            isActionEnd = true;

            //拘束状態なら拘束を解除
            if (CurrentActionInfo.IsGrapple)
            {
                // The grapple is released by force only if it has not ended on its own. Grapple
                // and door actions go straight to InActive because they have no tag hash and so no
                // processCoreExit of their own. Motion actions stay in Ending until that callback
                // runs.
                if (!Grapple.isEnd())
                {
                    Grapple.endForceGrapple();
                }
                CurrentProcess = ProcessType.InActive;
            }
            //関所状態なら関所の終了処理
            else if(CurrentActionInfo.IsDoor)
            {
                // The same applies to a door action that is still running.
                if (!DoorAction.isStop)
                {
                    DoorAction.endDoorAction();
                }
                CurrentProcess = ProcessType.InActive;
            }

            //対象物への再リクエストフラグを寝せる
            IsRejectInternalRequest = true;
        }

        /// <summary>
        /// 強制中止時の処理
        /// manual endをオーバーライドする場合はこちらも同じ処理を記述すること
        /// </summary>
        public virtual void clear()
        {
            // Unlike end(), this skips the Ending step and does not release a grapple or door.
            // Emptying UseTagHashList makes the next request of any tag register its motion
            // callbacks again.
            CurrentProcess = ProcessType.InActive;

            //呼び出しタグテーブルのクリア
            UseTagHashList.Clear();
        }

        /// <summary>
        /// 継続判定
        /// 自分がアクション実行中かつ次のアクションが指定したアクションかどうか
        /// </summary>
        /// <param name="nextActionNo">次のアクションID</param>
        /// <returns></returns>
        public bool isPermitToNext(int nextActionNo)
        {
            // Wraps the number in an ActionCode so that overrides of the ActionCode version apply.
            return isPermitToNext(new ActionCode(nextActionNo));
        }

        /// <summary>
        /// 継続判定
        /// 自分がアクション終了中かつ次のアクションが指定したアクションかどうか
        /// またはキャンセル可能情報が立っているよて次のアクションが自分の場合の継続判定
        /// </summary>
        /// <param name="next">次のアクションコード</param>
        /// <returns></returns>
        public virtual bool isPermitToNext(ActionCode next)
        {
            // A finished action lets any next action through.
            if (isActionEnd) return true;

            // Otherwise cancelling is allowed only toward a non-idle action, and only while the
            // status reports the action cancelable. For example, with the idle action's ID 0 and
            // next.No 0 this returns false even when cancelable, so idle never cuts an unfinished
            // action short.
            if(ActionController.idleAction == null || ActionController.idleAction.ID != next.No)
            {
                if (Status.IsActionCancelable)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// モーション処理を登録する
        /// </summary>
        /// <param name="param"></param>
        public virtual void registerProcess(MotionDelegate.AddTagHandlerParam param)
        {
        }

        /// <summary>
        /// MotionFsm経由のリクエスト
        /// </summary>
        /// <param name="stateName">BasicTree等のState名 わからなければAct_000.actを見ればよし</param>
        /// <param name="tagHash">タグストリング</param>
        /// <param name="iFrame">補間フレーム数</param>
        /// <param name="isSame">同じモーションでもリスタートを行う場合はtrue</param>
        /// <param name="startFrame">開始フレーム指定</param>
        /// <returns></returns>
        protected bool requestMotionFsmState(string stateName, uint tagHash, float iFrame, bool isSame = false,float startFrame = 0)
        {
            //内部リクエスト拒否フラグチェック
            if (IsRejectInternalRequest) return false;

            //必要パラメータのチェック
            if (MotionFsm == null) return false;
            // An unknown state name rejects the request without touching the motion.
            if (!MotionFsm.hasState(stateName)) return false;

            //再リクエストを許可しない状態で同じモーションが再生中なら抜ける
            if(isForceInternalRequest || !isSame)
            {
                //今動いているモーションがリクエストされたモーションなら抜ける
                if(MotionFsm.getCurrentState(0) == stateName)
                {
                    // Reached when isSame is false (isForceInternalRequest is always false) and
                    // layer 0 already plays this state, so the running motion is not restarted.
                    return false;
                }
            }

            //リクエスト
            MotionFsm.setCurrentState(stateName ,0, startFrame, iFrame, InterpolationMode.Parallel, InterpolationCurve.Linear);

            //情報整理
            RequestActionInfo.clear();
            // Only the tag hash is recorded, so start() treats two FSM requests with the same hash
            // as the same action.
            RequestActionInfo.TagHash = tagHash;

            //コールバック処理登録
            addCurrentTagHashDelegate();

            return true;
        }

        /// <summary>
        /// 回転ステートマシン廃止後の処理
        /// </summary>
        /// <param name="tagHash"></param>
        /// <returns></returns>
        protected bool requestFreeAction(uint tagHash)
        {
            //情報整理
            RequestActionInfo.clear();
            // Records the tag hash and registers its callbacks without requesting any motion, and
            // always reports success.
            RequestActionInfo.TagHash = tagHash;

            //コールバック処理登録
            addCurrentTagHashDelegate();

            return true;
        }

        /// <summary>
        /// アニメーションリクエスト処理
        /// </summary>
        /// <returns></returns>
        protected bool requestAction()
        {
            //内部リクエスト拒否フラグチェック
            if (IsRejectInternalRequest)
            {
                // Clearing here too keeps a rejected request's options from carrying into the next
                // request.
                RequestParam.clear();
                return false;
            }

            //必要なパラメータをローカル変数に保持
            var param = RequestParam;
            // Values are copied to locals because param.clear() below resets RequestParam before
            // they are used.
            var   group  = param.GroupID;
            var   hash   = param.TagHash;
            bool  isPlayingThrough = param.IsPlayingThrough;

            float moveAngle  = param.MoveAngle;
            float rotate     = param.RotateSpeed;
            float rotateAngle= param.RootAngle;

            //コマンドがリクエストされていたら
            //方向を上書き
            if(param.CommandID != null && Commander.isRequested(param.CommandID.Value))
            {
                // The command's stick direction, relative to the character's facing, replaces the
                // given move angle.
                moveAngle = Commander.getStickDirectionLocalForCharaDirection(param.CommandID.Value);     //ローカル座標から見た移動目的地方向を入れる
            }

            //リクエストオプションのクリア
            AnimRequestOption.clear();

            //リクエスト指定がある場合オプションを上書き
            if (param.InterpolationMode != null)
            {
                AnimRequestOption.InterpolationMode = param.InterpolationMode.Value;
            }
            if(param.InterpolationFrame != null)
            {
                AnimRequestOption.InterpolationFrame = param.InterpolationFrame.Value;
            }

            //リクエストパラメータのクリア
            param.clear();

            //GroupIDならGroupIDリクエスト
            if (group != null)
            {
                //再リクエストを許可していない
                if (!isForceInternalRequest && BasicAnimController.isExecuting(group))
                {
                    // A group that is already executing is not requested again and the call fails.
                    // The options were already cleared, so a retry must set them again.
                    return false;
                }

                //リクエスト
                BasicAnimController.request(group, null);

                //情報整理
                RequestActionInfo.clear();
                RequestActionInfo.GroupID = group;

                //あらかじめタグが登録されているならそっちを優先
                uint? tagHashTemp = SmoothAnim.getTag(group);
                // A tag registered for the group in SmoothAnim takes precedence; otherwise the
                // hash is derived from the group. Either way, the recorded hash is what start()
                // compares and what the callbacks are registered under.
                if (tagHashTemp != null)
                {
                    RequestActionInfo.TagHash = tagHashTemp.Value;
                }
                else
                {
                    RequestActionInfo.TagHash = BasicAnimationController.calcTagHash(group);
                }
            }
            //タグならタグリクエスト
            else if (hash != null)
            {
                uint hashValue = hash.Value;

                //再リクエストを許可していない
                if (!isForceInternalRequest && BasicAnimController.isExecuting(hashValue))
                {
                    // With isPlayingThrough, a motion already running under this hash counts as
                    // success. The hash is recorded for start(), but no motion request, direction
                    // update or callback registration happens.
                    if(isPlayingThrough)
                    {
                        //リクエストしたことにして抜ける
                        RequestActionInfo.clear();
                        RequestActionInfo.TagHash = hashValue;
                        return true;
                    }

                    // Without it, the running motion is left alone and the request fails.
                    return false;
                }

                //リクエスト
                BasicAnimController.request(hashValue, null);

                //情報整理
                RequestActionInfo.clear();
                RequestActionInfo.TagHash = hashValue;
            }
            //タグも指定されてないなら抜ける
            else
            {
                // Neither a group nor a tag hash was set, so nothing is requested.
                return false;
            }

            //AnimationSystemの記録のための動きの方向情報更新
            updateMoveDirectionLocal(moveAngle);

            //体軸の情報更新
            updateRootDirectionLocal(rotateAngle);

            //回転速度指定がない場合はデフォルトを適用
            if (rotate > 0)
            {
                // Only a positive speed is applied. 0, or the -1 default of the command overloads,
                // keeps the controller's current maximum; Attack's 200 sets it to 200.
                BasicAnimController.maxRotateSpeed = rotate;
            }

            //コールバック処理追加
            addCurrentTagHashDelegate();

            return true;
        }

        /// <summary>
        /// アクションリクエスト
        /// </summary>
        /// <param name="group">モーショングループID</param>
        /// <param name="moveAngle">移動先の角度</param>
        /// <param name="rotateSpeed">回転速度</param>
        /// <param name="rootAngle">体軸方向指定</param>
        /// <returns></returns>
        protected bool requestAction(MotionGroupID group, float moveAngle, float rotateSpeed, float rootAngle)
        {
            // These overloads only fill RequestParam. Any other field a subclass set on
            // RequestParam beforehand, such as CommandID, is also used by requestAction().
            RequestParam.GroupID = group;
            RequestParam.MoveAngle = moveAngle;
            RequestParam.RotateSpeed = rotateSpeed;
            RequestParam.RootAngle = rootAngle;

            return requestAction();
        }

        /// <summary>
        /// アクションリクエスト
        /// </summary>
        /// <param name="tagHash">TagStringのハッシュ値</param>
        /// <param name="moveAngle">移動先の角度</param>
        /// <param name="rotateSpeed">回転速度</param>
        /// <param name="rootAngle">体軸方向指定</param>
        /// <param name="isPlayingThrough">再生中のPlayingModeInfoを流用するかどうか</param>
        /// <returns></returns>
        protected bool requestAction(uint tagHash, float moveAngle, float rotateSpeed, float rootAngle, bool isPlayingThrough = false)
        {
            // isPlayingThrough is read only on the tag path, where a motion already running under
            // this hash then counts as success.
            RequestParam.TagHash = tagHash;
            RequestParam.MoveAngle = moveAngle;
            RequestParam.RotateSpeed = rotateSpeed;
            RequestParam.RootAngle = rootAngle;
            RequestParam.IsPlayingThrough = isPlayingThrough;

            return requestAction();
        }
        /// <summary>
        /// アクションリクエスト
        /// </summary>
        /// <param name="group">モーショングループID</param>
        /// <param name="moveAngle">移動先の角度</param>
        /// <param name="rotateSpeed">回転速度</param>
        protected bool requestAction(MotionGroupID group, float moveAngle, float rotateSpeed)
        {
            // A body angle of 0 points the body along the owner's current facing.
            return requestAction(group, moveAngle, rotateSpeed, 0);
        }

        /// <summary>
        /// アクションリクエスト
        /// </summary>
        /// <param name="tagHash">TagStringのハッシュ値</param>
        /// <param name="moveAngle">移動先の角度</param>
        /// <param name="rotateSpeed">回転速度</param>
        protected bool requestAction(uint tagHash, float moveAngle, float rotateSpeed)
        {
            return requestAction(tagHash, moveAngle, rotateSpeed, 0);
        }

        /// <summary>
        /// コマンドをトリガーにしてアクションリクエスト
        /// </summary>
        /// <param name="group"></param>
        /// <param name="commandId">トリガーにするコマンドID</param>
        /// <param name="rotateSpeed">回転速度</param>
        protected bool requestAction(MotionGroupID group, uint commandId, float rotateSpeed)
        {
            // When the command is requested, its stick direction becomes the move angle. Otherwise
            // 0 is used, meaning straight along the owner's facing.
            if(Commander.isRequested(commandId))
            {
                float stickAngle = Commander.getStickDirectionLocalForCharaDirection(commandId);       //ローカル基準で到達方向を指定する
                return requestAction(group, stickAngle, rotateSpeed, 0);
            }
            else
            {
                return requestAction(group, 0, rotateSpeed, 0);
            }
        }

        /// <summary>
        /// コマンドをトリガーにしてアクションリクエスト
        /// </summary>
        /// <param name="tagHash"></param>
        /// <param name="commandId">トリガーにするコマンドID</param>
        /// <param name="rotateSpeed">回転速度</param>
        protected bool requestAction(uint tagHash, uint commandId, float rotateSpeed = -1)
        {
            // Attack and Walk call this overload. The -1 default is not positive, so it leaves the
            // maximum rotate speed unchanged.
            if(Commander.isRequested(commandId))
            {
                float stickAngle = Commander.getStickDirectionLocalForCharaDirection(commandId);       //ローカル基準で到達方向を指定する
                return requestAction(tagHash, stickAngle, rotateSpeed, 0);
            }
            else
            {
                return requestAction(tagHash, 0f, rotateSpeed, 0);
            }
        }

        /// <summary>
        /// コマンドをトリガーにしてアクションリクエスト
        /// </summary>
        /// <param name="tagHash"></param>
        /// <param name="commandId">トリガーにするコマンドID</param>
        /// <param name="rotateSpeed">回転速度</param>
        /// <param name="rootAngle">体軸角度</param>
        protected bool requestAction(uint tagHash, uint commandId, float rotateSpeed, float rootAngle)
        {
            if(Commander.isRequested(commandId))
            {
                float stickAngle = Commander.getStickDirectionLocalForCharaDirection(commandId);       //ローカル基準で到達方向を指定する
                return requestAction(tagHash, stickAngle, rotateSpeed, rootAngle);
            }
            else
            {
                return requestAction(tagHash, 0f, rotateSpeed, rootAngle);
            }
        }

        /// <summary>
        /// アクションリクエスト
        /// </summary>
        /// <param name="group">モーショングループID</param>
        protected bool requestAction(MotionGroupID group)
        {
            // A speed of 0 leaves the maximum rotate speed unchanged, and angles of 0 keep the
            // move and body direction on the owner's facing.
            return requestAction(group,0,0,0);
        }

        /// <summary>
        /// アクションリクエスト
        /// 回転速度指定版
        /// </summary>
        /// <param name="group">モーショングループID</param>
        /// <param name="rotateSpeed">回転速度</param>
        [Obsolete("requestAction引数なし版へ移行してください")]
        protected bool requestAction(MotionGroupID group, float rotateSpeed)
        {
            return requestAction(group, 0, rotateSpeed, 0);
        }

        /// <summary>
        /// アクションリクエスト
        /// TagHash指定版
        /// </summary>
        /// <param name="tagHash">TagStringのハッシュ値</param>
        protected bool requestAction(uint tagHash)
        {
            return requestAction(tagHash, 0, 0, 0, false);
        }

        /// <summary>
        /// アクションリクエスト
        /// RQの前アクションを流用したい場合
        /// </summary>
        /// <param name="tagHash"></param>
        protected bool requestAction2(uint tagHash)
        {
            // Same as requestAction(uint) but with isPlayingThrough set, so a motion already
            // running under this hash is kept and counted as requested.
            return requestAction(tagHash, 0, 0, 0, true);
        }

        /// <summary>
        /// アクションリクエスト
        /// 回転速度指定版
        /// </summary>
        /// <param name="tagHash">TagStringのハッシュ値</param>
        /// <param name="rotateSpeed">回転速度</param>
        [Obsolete("requestAction引数なし版へ移行してください")]
        protected bool requestAction(uint tagHash, float rotateSpeed)
        {
            return requestAction(tagHash, 0, rotateSpeed, 0, false);
        }

        /// <summary>
        /// 拘束リクエスト
        /// </summary>
        /// <param name="target">拘束相する敵対象</param>
        /// <param name="paramName">モーションパラメータ</param>
        /// <param name="startType">拘束開始タイプ</param>
        /// <param name="interpolationMode">座標補間モード</param>
        /// <param name="constMode">拘束相対位置区分</param>
        /// <param name="isSlopeAdjust">傾斜対応フラグ</param>
        protected bool requestGrapple(GameObject target, string paramName, EnemyGrappleBase.GrappleStartType startType = EnemyGrappleBase.GrappleStartType.Sync, InterpolationMode interpolationMode = InterpolationMode.Linear, GrappleBase.ConstModeType constMode = GrappleBase.ConstModeType.EnemyToPlayer, bool isSlopeAdjust = true)
        {
            // Delay holds back the target's motion by 15 frames, and NoPosLerp turns off position
            // interpolation on both sides. Sync passes the switch unchanged. Interpolation mode,
            // relative position and slope flag are applied in every case.
            return requestGrappleCustom(target, paramName, (param) =>
            {
                switch (startType)
                {
                    //時間差おき拘束
                    case EnemyGrappleBase.GrappleStartType.Delay:   
                        param.targetStartInfo.isDelayMotionPlay = true;
                        param.targetStartInfo.delayMotionPlayFrame = 15f;
                        break;

                    // 補間なし
                    case EnemyGrappleBase.GrappleStartType.NoPosLerp:
                        param.ownerStartInfo.isNonePosLerp = true;
                        param.targetStartInfo.isNonePosLerp = true;
                        break;
                }

                param.interpolationMode = interpolationMode;
                param.ConstMode = constMode;
                param.IsSlopeAdjust = isSlopeAdjust;
            });
        }

        /// <summary>
        /// Same result as the NoPosLerp start type of requestGrapple.
        /// </summary>
        protected bool requestGrappleBothNonePosLerp(GameObject target, string paramName, InterpolationMode interpolationMode = InterpolationMode.Linear, GrappleBase.ConstModeType constMode = GrappleBase.ConstModeType.EnemyToPlayer, bool isSlopeAdjust = true)
        {
            return requestGrappleCustom(target, paramName, (param) =>
            {
                param.ownerStartInfo.isNonePosLerp = true;
                param.targetStartInfo.isNonePosLerp = true;
                param.interpolationMode = interpolationMode;
                param.ConstMode = constMode;
                param.IsSlopeAdjust = isSlopeAdjust;
            });
        }

        /// <summary>
        /// Like the Delay start type, except the caller chooses the delay length (15 frames by
        /// default).
        /// </summary>
        protected bool requestGrappleTargetDelay(GameObject target, string paramName, float delayFrame = 15f, InterpolationMode interpolationMode = InterpolationMode.Linear, GrappleBase.ConstModeType constMode = GrappleBase.ConstModeType.EnemyToPlayer, bool isSlopeAdjust = true)
        {
            return requestGrappleCustom(target, paramName, (param) =>
            {
                param.targetStartInfo.isDelayMotionPlay = true;
                param.targetStartInfo.delayMotionPlayFrame = delayFrame;
                param.interpolationMode = interpolationMode;
                param.ConstMode = constMode;
                param.IsSlopeAdjust = isSlopeAdjust;
            });
        }

        /// <summary>
        /// Makes the owner wait before its motion plays, and sets the relative-position and slope
        /// flags.
        /// </summary>
        protected bool requestGrappleOwnerWait(GameObject target, string paramName, InterpolationMode interpolationMode = InterpolationMode.Linear, GrappleBase.ConstModeType constMode = GrappleBase.ConstModeType.EnemyToPlayer, bool isSlopeAdjust = true)
        {
            return requestGrappleCustom(target, paramName, (param) =>
            {
                param.ownerStartInfo.isWaitMotionPlay = true;
                param.ConstMode = constMode;
                param.IsSlopeAdjust = isSlopeAdjust;
            });
        }


        /// <summary>
        /// 拘束リクエスト
        /// </summary>
        /// <param name="target"></param>
        /// <param name="paramName"></param>
        /// <param name="customize"></param>
        protected bool requestGrappleCustom(GameObject target, string paramName, Action<EnemyGrappleBase.RequestParam> customize = null)
        {
            //リクエストパラメータ作成
            var param = new EnemyGrappleBase.RequestParam
            {
                targetObj = target,
                paramName = paramName
            };

            //パラメータ上書き
            if (customize != null)
                customize(param);

            //拘束リクエスト
            return requestGrappleCore(param);
        }

        /// <summary>
        /// 拘束リクエスト が、EnemycommandActionのカスタム処理バージョン
        /// </summary>
        /// <param name="param">リクエストパラメータ</param>
        /// <returns>boolean</returns>
        protected bool requestGrappleCore(EnemyGrappleBase.RequestParam param)
        {
            //リクエスト
            if (Grapple != null && Grapple.requestGrapple(param))
            {
                //情報整理
                RequestActionInfo.clear();
                // Only reached when the component accepted the request. Marking the record as a
                // grapple, with no group or tag hash, makes start(), lateProcess() and end() take
                // their grapple branches.
                RequestActionInfo.IsGrapple = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// 関所開放リクエスト
        /// </summary>
        /// <param name="doorObj">関所オブジェクト</param>
        /// <param name="actionName">アクション名</param>
        /// <returns>boolean</returns>
        protected bool requestDoorAction(GameObject doorObj, string actionName)
        {
            //リクエスト
            if (DoorAction != null && DoorAction.requestDoorAction(doorObj, actionName, false)){

                //情報整理
                RequestActionInfo.clear();
                // Same as for grapple: a door request makes those methods take their door
                // branches.
                RequestActionInfo.IsDoor = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// 動く方向をコマンド指定で更新する
        /// </summary>
        protected bool updateMoveDirection(uint commandId)
        {
            // Returns whether the direction changed; without the command, the previous direction
            // stays.
            if (Commander.isRequested(commandId))
            {
                float angle = Commander.getStickDirectionLocalForCharaDirection(commandId);     //ローカル座標から見たスティック方向を入れる

                updateMoveDirectionLocal(angle);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 動く方向をコマンド指定で更新する、回転補間つき
        /// </summary>
        protected bool updateMoveDirection(uint commandId, float rotationSpeed)
        {
            if (Commander.isRequested(commandId))
            {
                float angle = Commander.getStickDirectionLocalForCharaDirection(commandId);     //ローカル座標から見たスティック方向を入れる

                updateMoveDirectionLocal(angle, rotationSpeed);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 動く方向を更新する
        /// </summary>
        /// <param name="moveAngle">移動方向(Y回転)</param>
        [Obsolete("use updateMoveDirectionLocal instead")]
        protected void updateMoveDirection(float moveAngle)
        {
            // Sets a world-space Y angle directly, unlike the local helpers below.
            if(BasicAnimController != null) BasicAnimController.MoveWorldAngleY = moveAngle;
        }

        /// <summary>
        /// 移動方向をローカル基準でY軸回転で指定する
        /// </summary>
        /// <param name="moveAngle"></param>
        protected void updateMoveDirectionLocal(float moveAngle)
        {
            if (BasicAnimController != null)
            {
                // Rotates the owner's world matrix by moveAngle degrees about Y and takes its Z
                // axis, so the direction is relative to the owner's facing. A moveAngle of 0
                // yields the owner's current Z axis.
                float rad = math.deg2rad(moveAngle);
                mat4 offset = matrix.makeRotateY(rad);
                mat4 rotmat = offset * Owner.Transform.WorldMatrix;
                BasicAnimController.moveLocalDirection = MathEx.getAxisZ(rotmat);
            }
        }

        /// <summary>
        /// 向きと回転速度を指定して動く方向を更新する
        /// </summary>
        /// <param name="moveAngle">移動方向(Y回転) ※ワールド値</param>
        /// <param name="rotationSpeed">回転速度</param>
        [Obsolete("use updateMoveDirectionLocal instead")]
        protected void updateMoveDirection(float moveAngle, float rotationSpeed)
        {
            if (BasicAnimController != null)
            {
                BasicAnimController.MoveWorldAngleY = moveAngle;
                BasicAnimController.maxRotateSpeed = rotationSpeed;
            }
            else
            {
                // Without an animation controller, the owner's transform is turned toward the
                // angle at the given speed.
                AIUtil.rotateAngleYForDirection(Owner.Transform, moveAngle, rotationSpeed);
            }
        }

        /// <summary>
        /// 回転速度付きで移動方向をローカル基準で回転指定する
        /// </summary>
        protected void updateMoveDirectionLocal(float moveAngle, float rotationSpeed)
        {
            if (BasicAnimController != null)
            {
                float rad = math.deg2rad(moveAngle);
                mat4 offset = matrix.makeRotateY(rad);
                mat4 rotmat = offset * Owner.Transform.WorldMatrix;
                BasicAnimController.moveLocalDirection = MathEx.getAxisZ(rotmat);
                BasicAnimController.maxRotateSpeed = rotationSpeed;
            }
            else
            {
                // Without an animation controller, the owner is rotated to the new direction at
                // once; rotationSpeed is not used on this path.
                float rad = math.deg2rad(moveAngle);
                mat4 offset = matrix.makeRotateY(rad);
                mat4 rotmat = offset * Owner.Transform.WorldMatrix;
                Owner.Transform.Rotation = MathEx.getRotation(rotmat);
            }
        }

        /// <summary>
        /// 体軸をコマンド指定で更新する
        /// </summary>
        protected bool updateBodyDirection(uint commandId)
        {
            // Returns whether the body direction changed; without the command it stays as before.
            if (Commander.isRequested(commandId))
            {
                //移動スティック方向をローカル値で入手
                float angle = Commander.getStickDirectionLocalForCharaDirection(commandId);     

                updateRootDirectionLocal(angle);

                return true;
            }

            return false;
        }

        /// <summary>
        /// 体軸方向を更新する
        /// </summary>
        /// <param name="rootAngle">体軸方向角度(Y回転)</param>
        //※ワールド値　ローカル入力版を推奨
        private void updateRootDirection(float rootAngle)
        {
            // Takes a world-space angle, unlike updateRootDirectionLocal.
            if (BasicAnimController != null) BasicAnimController.rootDirection = rootAngle;
        }

        /// <summary>
        /// 体軸方向をローカル座標指定で更新する
        /// </summary>
        /// <param name="rootAngle"></param>
        private void updateRootDirectionLocal(float rootAngle)
        {
            if (BasicAnimController != null)
            {
                // Uses the same Y rotation as updateMoveDirectionLocal. Both the direction vector
                // and its XZ-plane angle in degrees are stored from the same axis, so they agree.
                float rad = math.deg2rad(rootAngle);
                mat4 offset = matrix.makeRotateY(rad);
                mat4 rotmat = offset * Owner.Transform.WorldMatrix;
                BasicAnimController.rootDirectionVec = MathEx.getAxisZ(rotmat);
                BasicAnimController.rootDirection = MathEx.xzAngleDeg(MathEx.getAxisZ(rotmat));
            }
        }

        /// <summary>
        /// カレントのTagHashをモーション登録してないなら登録する
        /// </summary>
        private void addCurrentTagHashDelegate()
        {
            //タグハッシュがなければ何もしない
            if (RequestActionInfo.TagHash == null) return;

            //登録してあるなら何もしない
            if (UseTagHashList.Contains(RequestActionInfo.TagHash.Value))
                return;

            //登録
            MotionMgr.addOwnerDelegates((param) => registerProcessCore(param));
            // The list keeps one registration per hash until clear() empties it, so repeating a
            // request does not add duplicate callbacks.
            UseTagHashList.Add(RequestActionInfo.TagHash.Value);
        }

        /// <summary>
        /// モーション登録コールバック
        /// TagHash登録時に呼び出され
        /// 現在のアクションの終了待ちに使用する
        /// </summary>
        /// <param name="param"></param>
        private void registerProcessCore(MotionDelegate.AddTagHandlerParam param)
        {
            //カレントのTagHashで登録
            param.Hashes.Add(RequestActionInfo.TagHash.Value);

            //Lateでコールバックを登録
            param.LateEnter = (arg) => processCoreEnter(arg);
            // These late callbacks drive the shared process step for tagged requests. Enter or Run
            // turn Starting into Active, Run advances the timer and checks for auto end, and Exit
            // finishes an Ending action.
            param.LateRun  = (arg) => processCoreRun(arg);
            param.LateExit  = (arg) => processCoreExit(arg);
        }


        /// <summary>
        /// モーション登録用実行処理
        /// </summary>
        /// <param name="arg"></param>
        void processCoreEnter(MotionDelegate.HandlerArg arg)
        {
            //開始待ちなら開始処理へ移行
            if (CurrentProcess == ProcessType.Starting)
                CurrentProcess = ProcessType.Active;
        }

        /// <summary>
        /// Promotes Starting to Active as Enter does, so the step advances even when Run is the
        /// first callback to arrive.
        /// </summary>
        void processCoreRun(MotionDelegate.HandlerArg arg)
        {
            //実行処理へ移行
            if (CurrentProcess == ProcessType.Starting)
                CurrentProcess = ProcessType.Active;


            //実行中タイマに経過時間を加算
            ActiveTimer += Application.ElapsedSecond;

            //モーション終了フラグ更新
            if (IsAutoActionEnd)
            {
                // While SmoothAnim handles the motion, its own end flag decides; otherwise the
                // motion's end on the callback's layer does. Either one sets isActionEnd, which
                // turns Active into Ending.
                if (SmoothAnim != null && SmoothAnim.isHandling)
                {
                    if (SmoothAnim.isEndExecuting)
                        isActionEnd = true;
                }
                else if (MotionMgr.isMotionEnd(arg.LayerIndex))
                {
                    isActionEnd = true;
                }
            }
        }

        /// <summary>
        /// モーション登録用終了処理
        /// </summary>
        /// <param name="arg"></param>
        void processCoreExit(MotionDelegate.HandlerArg arg)
        {
            //終了待ちなら終了処理へ移行
            if (CurrentProcess == ProcessType.Ending)
            {
                // Only an Ending action is finished here; an action still Active when its motion
                // exits keeps its step.
                CurrentProcess = ProcessType.InActive;
                ActiveTimer = 0;
            }
        }
    }
}
