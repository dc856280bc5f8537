/*
 * GameEventController runs one requested event on its own GameObject, from loading to teardown.
 * GameEventManager calls requestSetup and then process() on each update. In Loading, process()
 * waits until each action has its target or the timer runs out, then setup() builds one
 * EventActionTask per action into a GameEventTask. In Active it runs that task until it stops, and
 * in End it destroys the object. Start, per-target end and overall end are passed on through its
 * events, and OnDestroyHandler fires from doOnDestroy.
 */
using System;
using System.Collections.Generic;

namespace app
{
    /// <summary>
    /// ゲームイベント再生時に動的に生成されるコントローラー(イベント再生毎に作成破棄する）
    /// </summary>
    [via.attribute.MenuCategory("Behavior/Ingame")]
    [via.attribute.UpdateOrder(20)]
    public class GameEventController : DoomsBehavior
    {
        /// <summary>
        /// Seconds that Loading waits for missing targets before setup continues without them.
        /// </summary>
        static readonly float TimeOut = 10.0f; // 10sec
        /// <summary>
        /// Stop is the default before requestSetup, and process() does nothing while in it.
        /// </summary>
        enum ProcessType
        { 
            Stop = 0,
            Loading,     // ロード中（オブジェクトのコンテナロード待ち）
            Active,      // イベント実行中
            End,         // イベント終了
        }

        public GameEventSetting eventSetting { get; private set; }

        public via.Transform eventRoot { get; private set; }

        ProcessType Process;
        GameEventTask EventTask;
        TinyTimer LoadingTimer = new TinyTimer();

        public bool isPreview { get { return false; } }

        public event GameEventManager.EventStartDelegate StartHandler = delegate { };

        public event GameEventManager.EventEndDelegate EndHandler = delegate { };

        public event GameEventManager.EventEndEachDelegate EndEachHandler = delegate { };

        /// <summary>
        /// GameEventManager uses this to switch updating on the setting's object back off.
        /// </summary>
        public event System.Action OnDestroyHandler = delegate { };

        /// <summary>
        /// セットアップのリクエスト（処理準備）
        /// </summary>
        public void requestSetup(GameEventSetting setting, via.Transform root)
        {
            eventSetting = setting;
            eventRoot = root;

            LoadingTimer.set(TimeOut, false, TinyTimer.Mode.Up);
            Process = ProcessType.Loading;
        }

        /// <summary>
        /// リクエスト時のセットアップ処理
        /// </summary>
        public void setup()
        {
            List<EventActionTask> tasks = new List<EventActionTask>();
            foreach (GameEventAction eventAction in eventSetting.eventActions)
            {
                via.GameObject setupTarget = eventAction.setupTargetObj;
                if (setupTarget == null)
                {
                    continue;
                }

                // ターゲットオブジェクトに敵スポーンが設定されていた場合は敵をスポーンする
                var info = setupTarget.getComponent<EnemySpawnInfo>();
                // The spawned enemy replaces the placeholder object as the target for both
                // setupEventAction and the task.
                if (info != null)
                {
                    setupTarget = EnemyGeneratorManager.Instance.requestSpawn(info);
                }

                var param = eventAction.newParam();
                param.owner       = this;
                param.root        = eventRoot;
                param.isThinkOff  = true;

                eventAction.setupEventAction(setupTarget, param);

                var task = EventActionTask.create(eventAction.GameObject.Name, EventActionTask.PriorityType.Ingame, this, setupTarget, typeof(GameEventActionController), param);
                // The end of each task comes back through onEndHandler as an EndEachHandler call
                // for that target.
                task.EndHandler += onEndHandler;
                tasks.Add(task);
            }

            // Any earlier task is terminated before it is replaced, so setup never leaves two
            // tasks running.
            if (EventTask != null)
            {
                EventTask.terminate();
                EventTask = null;
            }

            EventTask = new GameEventTask();
            EventTask.setupTask(tasks.ToArray());
            // Handlers are attached only when activation succeeds, while Process becomes Active in
            // either case.
            if (EventTask.activate())
            {
                EventTask.StartMotionHandler += () => {

                    StartHandler(eventSetting.eventName);

                    // イベントキッカー開始
                    if (eventSetting.timelineKickers)
                    {
                        eventSetting.timelineKickers.kickAll();
                    }

                    // メッセージ再生
                    if(eventSetting.MessageIDList != null && eventSetting.MessageIDList.Count > 0)
                    {
                        foreach(Guid MessageID in eventSetting.MessageIDList)
                        {
                            if(MessageID != Guid.Empty)
                            {
                                var param = new DrawMessageParam(null, null);
                                MessageSystem.Instance.drawMessage(MessageID, param, true);
                            }
                        }
                    }
                    
                };
                EventTask.EndAllFailedHandler += () =>
                {
                    // This check and the one in EndAllHandler make sure EndHandler is raised once;
                    // whichever end notification arrives first sets the reported result.
                    if (Process != ProcessType.End)
                    {
                        EndHandler(eventSetting.eventName, false);
                        Process = ProcessType.End;
                    }
                };
                EventTask.EndAllHandler += () =>
                {
                    if (Process != ProcessType.End)
                    {
                        EndHandler(eventSetting.eventName, true);
                        Process = ProcessType.End;
                    }
                };
            }

            Process = ProcessType.Active;
        }

        /// <summary>
        /// 更新用の処理
        /// </summary>
        public void process()
        {
            switch (Process)
            {
                case ProcessType.Loading:
                    loadingTarget();
                    break;
                case ProcessType.Active:
                    // When EventTask.process() returns false, the controller destroys its object
                    // and enters End without raising EndHandler.
                    if (EventTask != null && EventTask.process() == false)
                    {
                        EventTask = null;
                    }
                    if (EventTask == null)
                    {
                        via.GameObject.destroy(GameObject);
                        Process = ProcessType.End;
                    }
                    break;
                // Reached after an end handler sets End; destroy is called again on every later
                // call.
                case ProcessType.End:
                    via.GameObject.destroy(GameObject);
                    break;
            }
        }

        void onEndHandler(via.GameObject target, bool result)
        {
            EndEachHandler(eventSetting.eventName, target, result);
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            OnDestroyHandler();
        }

        /// <summary>
        /// mergeResult stays true only when every action without a target either needs no wait
        /// (NoSetting, NoRegistContainer, NoStringExistName) or the timer has expired. For example,
        /// an action that still returns NoExistContainer at 3 seconds holds setup back, while at 10
        /// seconds the same result no longer blocks and setup runs without that target.
        /// </summary>
        void loadingTarget()
        {
            bool timeOut = false;
            bool mergeResult = true;
            if(LoadingTimer.checkUpdate(true))
            {
                timeOut = true;
            }
            foreach (GameEventAction eventAction in eventSetting.eventActions)
            {
                if (eventAction.setupTargetObj == null)
                {
                    var result = eventAction.checkTargetValid();
                    switch (result)
                    {
                        case GameEventAction.TargetCheckResult.NoSetting :
                            continue;
                        case GameEventAction.TargetCheckResult.NoRegistContainer:
                            continue;
                        case GameEventAction.TargetCheckResult.NoExistContainer:
                            break;
                        case GameEventAction.TargetCheckResult.NoStringExistName: // 本来ならありえないＢＵＧ
                            // While this case lasts, the error is logged on every loading pass.
                            via.debug.errorLine(eventAction.GameObject.Name + "のターゲットが設定は有効ですが見つかりませんでした。");
                            continue;
                    }

                    if (timeOut == false)
                    {
                        mergeResult = false;
                    }
                }
            }

            if (mergeResult)
            {
                setup();
            }
        }
    }
}
