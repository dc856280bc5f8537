/*
 * Provides three pieces of AI support: a pool of follow-point objects created from a prefab, a
 * goal-arbitration framework, and query objects describing navigation extra links.
 * AIFollowPointManager creates its points on awake and turns their self-update on only while a
 * certain enemy type is updating. It lends points out by priority and distance through
 * requestFollowPoint and takes them back through returnFollowPoint. GoalArbitrator keeps
 * registered goals in a list it shares with a pluggable GoalSelector; each process call may
 * reselect, depending on its Cycle, then runs the active goal and terminates it once it reports
 * done. GoalUpdater drives two arbitrators: a goal switch on the interrupt side suspends the basic
 * side, and the basic side resumes once the interrupt side goes idle.
 */
using System;
using System.Collections.Generic;

namespace app.AI {
    /// <summary>
    /// FollowPointを生成し、管理する
    /// </summary>
    [via.attribute.UpdateOrder(10)]
    [via.attribute.MenuCategory("Behavior/System/")]
    [via.attribute.Description("AI FollowPoint")] // リストに表示する追加Component説明
    public class AIFollowPointManager : SingletonBehavior<AIFollowPointManager>
    {
        /// <summary>
        /// FollowPointのPrefab
        /// </summary>
        [via.attribute.Description("FollowPointのPrefab")]
        [via.attribute.DataMember()]
        private via.Prefab AIFollowPointPrefab;

        /// <summary>
        /// FollowPointの生成情報
        /// </summary>
        [via.attribute.Description("FollowPointの生成情報")]
        [via.attribute.DataMember()]
        private List<OrderUnit> OrderUnits = new List<OrderUnit>();
        
        /// <summary>
        /// FollowPointの種類
        /// </summary>
        public enum PriorityType : int
        {
            /// <summary>
            /// Enum.GetValues returns these in ascending numeric order, so requestFollowPoint
            /// searches MostHigh (0) first and MostLow (4) last, and returnFollowPoint's sort puts
            /// the free stack in the same order.
            /// </summary>
            MostHigh = 0,
            High = 1,
            Middle = 2,
            Low = 3,
            MostLow = 4,
        }
        
        /// <summary>
        /// FollowPointの生成情報
        /// </summary>
        public class OrderUnit
        {
            // FollowPointのZ方向のオフセット
            public float OffsetZ;
            // FollowPointのY方向の回転
            public float AngleY;
            // 優先度
            public PriorityType Priority;
        }

        /// <summary>
        /// 生成したFollowPointのリスト
        /// </summary>
        private List<AIFollowPoint> Units = new List<AIFollowPoint>();

        /// <summary>
        /// 生成したFollowPointのスタック
        /// </summary>
        private List<AIFollowPoint> UnitStack = new List<AIFollowPoint>();
        
        /// <summary>
        /// 初期化
        /// </summary>
        protected override void doAwake()
        {
            // Creates one follow point per OrderUnit. When the prefab is missing or invalid,
            // nothing is instantiated, so every requestFollowPoint call returns null.
            base.doAwake();
            if (AIFollowPointPrefab == null || AIFollowPointPrefab.Valid == false)
            {
                return;
            }

            // Both lists are filled with the same instances: UnitStack is the free pool, and Units
            // is the permanent registry that returnFollowPoint and doOnDestroy work from.
            Units.Clear();
            UnitStack.Clear();
            
            OrderUnits.ForEach
            (o =>
                {
                    // The prefab is expected to carry an AIFollowPoint component, since the result
                    // is used directly. Each instance copies offset, angle and priority from its
                    // OrderUnit and is parented under this manager's GameObject.
                    via.GameObject gameObject = AIFollowPointPrefab.instantiate();
                    AIFollowPoint unit = gameObject.getComponent<AIFollowPoint>();
                    unit.offsetZ = o.OffsetZ;
                    unit.angleY = o.AngleY;
                    unit.priority = o.Priority;
                    Util.connectParent(this.GameObject, gameObject);
                    Units.Add(unit);
                    UnitStack.Add(unit);
                }
            );
        }
        
        /// <summary>
        /// 更新
        /// </summary>
        protected override void doUpdate()
        {
            base.doUpdate();
            // Without a world blackboard, the follow points keep whatever update state they last
            // had.
            if (SingletonBehavior<AIWorldBlackBoard>.Instance == null)
            {
                return;
            }
            
            // isFollow becomes true as soon as one queried enemy has an action controller with
            // enemy ID Em4100 and an owner that is itself updating; any other entry is skipped.
            bool isFollow = false;
            foreach (AIWorldBlackBoard.QueryEnemy queryEnemy in SingletonBehavior<AIWorldBlackBoard>.Instance.queryEnemies)
            {
                if (queryEnemy.enemyActionController == null ||  queryEnemy.enemyActionController.enemyID != EnemyID.Em4100)
                {
                    continue;
                }

                if (queryEnemy.owner == null || queryEnemy.owner.UpdateSelf == false)
                {
                    continue;
                }
                
                isFollow = true;
                break;
            }
            
            // No qualifying enemy, so self-update is stopped on every follow point. The inner
            // check writes UpdateSelf only when the value would change.
            if (isFollow == false)
            {
                Units.ForEach(u =>
                    {
                        if (u.GameObject.UpdateSelf == true)
                        {
                            u.GameObject.UpdateSelf = false;
                        }
                    }
                );
                return;
            }

            // At least one qualifying enemy, so self-update is switched back on for every follow
            // point, including points currently lent out.
            Units.ForEach(u =>
                {
                    if (u.GameObject.UpdateSelf == false)
                    {
                        u.GameObject.UpdateSelf = true;
                    }
                }
            );
        }

        /// <summary>
        /// 後処理
        /// </summary>
        protected override void doOnDestroy()
        {
            // Destroys the GameObject of every point ever created, lent out or not, and skips
            // entries whose component or object is already gone. Emptying both lists afterwards
            // makes later requests return null.
            base.doOnDestroy();
            foreach (AIFollowPoint unit in Units)
            {
                if (unit == null || unit.GameObject == null)
                {
                    continue;
                }

                via.GameObject.destroy(unit.GameObject);
            }
            
            Units.Clear();
            UnitStack.Clear();
        }
    
        /// <summary>
        /// FollowPointを要求する
        /// </summary>
        /// <param name="target">指定FollowPoint(対象)</param>
        /// <returns>FollowPointデータ</returns>
        public AIFollowPoint requestFollowPoint(via.GameObject target)
        {
            // lock(this) makes requestFollowPoint and returnFollowPoint take turns on UnitStack.
            lock (this)
            {
                if (UnitStack.Count == 0)
                {
                    return null;
                }

                AIFollowPoint candidate = null;
                // Priorities are tried from MostHigh to MostLow, and the first level with any free
                // point wins; inside it, the point nearest the target on the XZ plane is taken.
                // Example: a free High point at 8 and a free Middle point at 2 give the High one.
                foreach (PriorityType priority in Enum.GetValues(typeof (PriorityType)))
                {
                    // 指定priorityのリストを作る
                    List<AIFollowPoint> list = UnitStack.FindAll(unit => unit.priority == priority );

                    // 最小距離を見つける
                    float minDistance = float.MaxValue;
                    list.ForEach(unit =>
                        {
                            float distance = MathEx.distanceXZ(unit.GameObject.Transform.Position, target.Transform.Position);
                            // Only a strictly greater distance is skipped, so on equal distances
                            // the later point in the list replaces the earlier one; distances 3,
                            // 5, 3 select the third point.
                            if (minDistance < distance)
                            {
                                return;
                            }

                            minDistance = distance;
                            candidate = unit;
                        }
                    );

                    // candidate is still null only when no free point has this priority, so the
                    // search moves on to the next lower level.
                    if (candidate == null)
                    {
                        // 見つからなかったら下回って検索する
                        continue;
                    }

                    // スタックから削除する
                    UnitStack.Remove(candidate);

                    // The chosen point has just left UnitStack, so no other request can receive it
                    // until it is returned.
                    return candidate;
                }

                // Reached only when UnitStack is non-empty but none of its points carries one of
                // the enumerated priorities.
                return null;
            }
        }

        /// <summary>
        /// FollowPointを返却する
        /// </summary>
        /// <param name="point">指定FollowPoint</param>
        public void returnFollowPoint(AIFollowPoint point)
        {
            lock (this)
            {
                // Null, a point already in the free stack, and a point this manager never created
                // are all ignored, so a double return cannot put the same point into UnitStack
                // twice.
                if (point == null)
                {
                    return;
                }
                
                if (UnitStack.Exists(unit => unit == point))
                {
                    return;
                }

                if (Units.Exists(unit => unit == point) == false)
                {
                    // 存在しない場合は返却しない
                    return;
                }

                // After the add, the stack is sorted by ascending priority number. Because
                // requestFollowPoint filters by priority anyway, this order only decides list
                // order among points of the same priority, which matters for equal distances.
                UnitStack.Add(point);

                // 昇順に並びかえる
                UnitStack.Sort((a, b) => a.priority.CompareTo(b.priority));
            }
        }
    }
}
namespace app.AI {
/// <summary>
/// AIのGoal
/// </summary>
public class AIGoal<T> : Goal, IHasContext where T : via.Behavior
{
    /// <summary>
    /// 全体の文脈
    /// </summary>
    public T Context
    {
        // Set through transferContext; derived goals may also assign it.
        get;
        protected set;
    }

    /// <summary>
    /// MyGameObject and GameObject both read the context's GameObject, so they throw if Context has
    /// not been set yet.
    /// </summary>
    protected via.GameObject MyGameObject
    {
        get { return Context.GameObject; }
    }

    protected via.GameObject GameObject
    {
        get { return Context.GameObject; }
    }

    /// <summary>
    /// 文脈を受け渡し
    /// </summary>
    /// <param name="context">受け渡すデータ</param>
    public void transferContext(object context)
    {
        // The cast throws InvalidCastException when a non-null object is not a T. The same untyped
        // object is then passed on to the goal's evaluation through its own transferContext.
        Context = (T)context;
        evaluation.transferContext(context);
    }
}

/// <summary>
/// Goalの調整役
/// </summary>
public class GoalArbitrator : IDrawDebugText
{
    /// <summary>
    /// GoalのSelectを通すタイミングの種類
    /// </summary>
    public enum Cycle : int
    {
        /// <summary>
        /// In canArbitrate, EveryFrame lets every processLoop pass reselect, Permitted allows it
        /// only when no goal is active, and ElapsedSec allows it only once CycleTimer is over.
        /// </summary>
        EveryFrame = 0,
        Permitted = 1,
        ElapsedSec = 2,
    }

    /// <summary>
    /// GoalのSelectorの種類
    /// </summary>
    public enum Mode : int
    {
        /// <summary>
        /// Each value maps to one GoalSelector subclass in the selectMode setter; values outside
        /// this list fall back to HighScoreGoalSelector.
        /// </summary>
        HighScore = 0,
        Step = 1,
        StepLoop = 2,
        FirstScore = 3,
        Random = 4
    }

    /// <summary>
    /// Arbitratorの状態
    /// </summary>
    public enum State : int
    {
        /// <summary>
        /// InActive and Active allow update and process, as checked by canUpdate; Suspend and Quit
        /// block both until resume or activate.
        /// </summary>
        InActive = 0,
        Active = 1,
        Suspend = 2,
        Quit = 3
    }
    
    /// <summary>
    /// Arbitratorの状態
    /// </summary>
    public GoalArbitrator.State currentState {
        get
        {
            return CurrentState;
        }
        
        private set
        {
            CurrentState = value;
        }
    }

    /// <summary>
    /// Goalノード
    /// </summary>
    public class GoalNode
    {
        /// <summary>
        /// The wrapper gives each registration its own identity. Selectors and arbitrate compare
        /// nodes by reference, so adding the same goal twice yields two separate nodes.
        /// </summary>
        public Goal Value;
        public GoalNode(Goal goal)
        {
            this.Value = goal;
        }
    }
    /// <summary>
    /// Backing field of currentState. Its default, InActive (0), lets a new arbitrator update and
    /// process without an activate call.
    /// </summary>
    private GoalArbitrator.State CurrentState;
    
    /// <summary>
    /// Goalの設定
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// The arbitrator this setting was last registered with; a value set afterwards on the
        /// setting reaches it too.
        /// </summary>
        internal GoalArbitrator Owner;

        /// <summary>
        /// A new Setting defaults to FirstScore, so registering an untouched Setting switches an
        /// arbitrator away from its constructor default of HighScore.
        /// </summary>
        private GoalArbitrator.Mode SelectMode = GoalArbitrator.Mode.FirstScore;
        public GoalArbitrator.Mode selectMode
        {
            get
            {
                return SelectMode;
            }
            set
            {
                SelectMode = value;
                // Each setter stores the value and, once the setting is registered, pushes it to
                // the owning arbitrator at once; before registSetting, only the local copy
                // changes.
                if (Owner != null) Owner.selectMode = value;
            }
        }
        
        private GoalArbitrator.Cycle SelectCycle;
        public GoalArbitrator.Cycle selectCycle
        {
            get
            {
                return SelectCycle;
            }
            set
            {
                SelectCycle = value;
                if (Owner != null) Owner.selectCycle = value;
            }
        }
        
        private float SelectCycleTime;
        public float selectCycleTime
        {
            get
            {
                return SelectCycleTime;
            }
            set
            {
                SelectCycleTime = value;
                // After registration, every assignment calls the owner's CycleTimer.set with the
                // new value.
                if (Owner != null) Owner.selectCycleTime = value;
            }
        }
        
        private bool IsSelectOnFinish;
        public bool isSelectOnFinish
        {
            get
            {
                return IsSelectOnFinish;
            }
            set
            {
                IsSelectOnFinish = value;
                if (Owner != null) Owner.isSelectOnFinish = value;
            }
        }
    }
    
    /// <summary>
    /// Goalの設定
    /// </summary>
    public void registSetting(GoalArbitrator.Setting setting)
    {
        // Copies all four values, including a selectCycleTime of 0 when the setting never had one,
        // and only then records this arbitrator as Owner. A Setting registered with a second
        // arbitrator forwards later changes only to that second one.
        selectMode = setting.selectMode;
        selectCycle = setting.selectCycle;
        selectCycleTime = setting.selectCycleTime;
        isSelectOnFinish = setting.isSelectOnFinish;
        setting.Owner = this;
    }

    /// <summary>
    /// Gaolの調整モード
    /// </summary>
    private GoalArbitrator.Mode SelectMode;
    public GoalArbitrator.Mode selectMode
    {
        get
        {
            return SelectMode;
        }
        set
        {
            // The equality shortcut applies only once a selector exists. In the constructor
            // GoalSelector is still null, so the first assignment always builds one, even though
            // HighScore equals the field's default value.
            if (GoalSelector != null)
            {
                if (SelectMode == value)
                {
                    return;
                }
            }
            SelectMode = value;

            // Every selector receives a reference to the same Goals list, so goals added or
            // cleared later are visible without rebuilding it. Replacing the selector keeps
            // CurrentGoalNode.
            switch (SelectMode)
            {
                case Mode.HighScore:
                    this.GoalSelector = new HighScoreGoalSelector(Goals);
                    break;
                case Mode.FirstScore:
                    this.GoalSelector = new FirstScoreGoalSelector(Goals);
                    break;
                case Mode.Step:
                    this.GoalSelector = new StepGoalSelector(Goals);
                    break;
                case Mode.StepLoop:
                    this.GoalSelector = new StepLoopGoalSelector(Goals);
                    break;
                case Mode.Random:
                    this.GoalSelector = new RandomGoalSelector(Goals);
                    break;
                default:
                    this.GoalSelector = new HighScoreGoalSelector(Goals);
                    break;
            }
        }
    }

    /// <summary>
    /// GoalのSelect調整サイクル
    /// </summary>
    public GoalArbitrator.Cycle selectCycle
    {
        // Plain auto-property; a change takes effect at the next canArbitrate check.
        get;
        set;
    }

    /// <summary>
    /// GoalのSelect調整サイクルが Permitted か ElapsedSec の場合に
    /// ActiveGoalに終了判定が来たときに、すぐに再Selectするかどうか
    /// </summary>
    public bool isSelectOnFinish
    {
        get;
        set;
    }

    /// <summary>
    /// GoalのSelect調整のタイマー
    /// </summary>
    private TinyTimer CycleTimer = new TinyTimer();

    /// <summary>
    /// GoalのSelect調整サイクルのタイマー
    /// </summary>
    public float selectCycleTime
    {
        set
        {
            // Write-only; it only forwards to CycleTimer.set. The constructor starts the timer at
            // 1.0.
            this.CycleTimer.set(value);
        }
    }

    /// <summary>
    /// 生成したGoal
    /// </summary>
    private List<GoalArbitrator.GoalNode> Goals = new List<GoalArbitrator.GoalNode>();

    /// <summary>
    /// Goalを選択する
    /// </summary>
    private GoalSelector GoalSelector;
    
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GoalArbitrator()
    {
        this.selectMode = Mode.HighScore;
        CycleTimer.set(1.0f);
    }

    /// <summary>
    /// Goalを登録する
    /// </summary>
    /// <param name="goal">登録するGoal</param>
    public void addGoal(Goal goal)
    {
        // Marks the goal as in use (clear resets the mark) and appends it. List order therefore
        // decides the pick for FirstScore and the step selectors, and breaks ties for HighScore.
        goal.isUse = true;
        Goals.Add(new GoalNode(goal));
    }

    /// <summary>
    /// 振り分け済みフラグ
    /// </summary>
    private bool IsGoalArbirated;
    
    /// <summary>
    /// 振り分け開始時に呼び出されるハンドラ
    /// </summary>
    public event Action<Goal> ArbitratedHandler = (goal) =>
        {
        }
        /// <summary>
        /// Starts with an empty handler so arbitrate can invoke the event without a null check.
        /// GoalUpdater subscribes to the interrupt arbitrator's event to suspend the basic one.
        /// </summary>
        ;

    /// <summary>
    /// Goalを振り分ける
    /// </summary>
    /// <returns>ArbitratedHandlerを実行したかどうか</returns>
    public bool arbitrate()
    {
        // The selector sees the current node before a finished goal is dropped, so step selectors
        // advance from the goal that just ended. If that goal is no longer active, CurrentGoalNode
        // is then cleared, which lets the same node be chosen again and restarted.
        GoalArbitrator.GoalNode next = arbitrateGoal(CurrentGoalNode);
        Goal current = getCurrentGoal();
        if (current != null && current.isActive == false)
        {
            this.CurrentGoalNode = null;
        }
        
        // A switch needs a non-null choice that differs from the current node. The handler fires
        // first, then the old goal is terminated and the new one activated. A null choice makes no
        // switch.
        if (next != null && this.CurrentGoalNode != next)
        {
            ArbitratedHandler(next.Value);
            
            terminateActiveGoal();
            this.CurrentGoalNode = next;
            activateCurrentGoal();
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// 全体を更新
    /// </summary>
    public void update()
    {
        if (canUpdate == false)
        {
            return;
        }
        
        // The cycle timer advances, and every registered goal is updated, not only the active one,
        // but only in the InActive or Active state.
        CycleTimer.update();

        Goals.ForEach(g => g.Value.update());
    }

    /// <summary>
    /// 全体を有効化
    /// </summary>
    public void activate()
    {
        // Sets InActive rather than Active, because process raises the state to Active once a goal
        // runs. This also leaves Quit or Suspend, although, unlike resume, it does not reactivate
        // the remembered goal.
        currentState = GoalArbitrator.State.InActive;
    }

    /// <summary>
    /// Goalを実行
    /// </summary>
    /// <returns>処理が全て終了したかどうか</returns>
    public bool process()
    {
        // A suspended or quit arbitrator reports itself as finished.
        if (canUpdate == false)
        {
            return true;
        }

        // Reset on every call, so the extra pass after a finished goal keeps repeating only until
        // some arbitration in this call has switched goals.
        IsGoalArbirated = false;
        while (processLoop())
        {
        }
        
        // The state mirrors the result: with a goal still running, the state becomes Active and
        // process returns false; otherwise it becomes InActive and returns true.
        if (getActiveGoal() != null)
        {
            currentState = GoalArbitrator.State.Active;
            return false;
        }

        currentState = GoalArbitrator.State.InActive;
        return true;
    }

    /// <summary>
    /// Goalを実行を連続で行うための判定
    /// </summary>
    /// <returns>Goalを連続で再実行する時はtrue、それ以外はfalse</returns>
    private bool processLoop()
    {
        // The timer is reset whenever selection runs, even if arbitrate keeps the same goal, so an
        // ElapsedSec wait restarts after each selection.
        if (canArbitrate() == true)
        {
            // Overwritten on each arbitration, so the flag reflects only the latest one in this
            // call.
            IsGoalArbirated = arbitrate();
            CycleTimer.reset();
        }
            
        Goal goal = getActiveGoal();
        // Goalが存在する時
        if (goal != null)
        {
            // A true result means the goal is done; the arbitrator terminates it here itself.
            if (goal.process() == true)
            {
                goal.terminate();
                
                // isSelectOnFinishがtrueで、まだGoalの再Select調整が行われていない時はtrueを返し再実行（ループ）する
                if (isSelectOnFinish == true && IsGoalArbirated == false)
                {
                    // Example with isSelectOnFinish and Permitted: goal A finishes and the loop
                    // runs again. Selection passes if A no longer reports active, and arbitrate
                    // switches to B and sets the flag, so even if B also finishes in this call,
                    // the loop stops.
                    return true;
                }

                return false;
            }
            return false;
        }
        // Goalが存在しない時
        else
        {
            // With no active goal there is nothing to rerun; a new goal waits for a later process
            // call.
            return false;
        }
    }

    /// <summary>
    /// 全体の終了
    /// </summary>
    public void terminate()
    {
        // Dropping the current node leaves resume nothing to reactivate, and Quit blocks update
        // and process until activate.
        terminateActiveGoal();
        CurrentGoalNode = null;
        currentState = GoalArbitrator.State.Quit;
    }

    /// <summary>
    /// 全体を初期化
    /// </summary>
    public void clear()
    {
        terminate();
        
        // Releases every goal's in-use mark before emptying the list that the selector also reads.
        Goals.ForEach(g => g.Value.isUse = false);
        Goals.Clear();
    }

    /// <summary>
    /// Goalを再開
    /// </summary>
    public void resume()
    {
        // Only a suspended arbitrator resumes. The remembered node is reactivated if it is
        // inactive; otherwise the state falls back to InActive, so the next process call selects
        // anew.
        if (currentState != GoalArbitrator.State.Suspend)
        {
            return;
        }
        
        if (activateCurrentGoal() == true)
        {
            currentState = GoalArbitrator.State.Active;
        }
        else
        {
            currentState = GoalArbitrator.State.InActive;
        }
    }

    /// <summary>
    /// Goalを一時中断
    /// </summary>
    public void suspend()
    {
        // Suspending twice does nothing. The active goal is terminated, but CurrentGoalNode is
        // kept so resume can restart it.
        if (currentState == GoalArbitrator.State.Suspend)
        {
            return;
        }
        
        terminateActiveGoal();
        currentState = GoalArbitrator.State.Suspend;
    }
    
    /// <summary>
    /// 実行可能なGoalがあるかどうか
    /// </summary>
    public bool canUpdate
    {
        get
        {
            switch (currentState)
            {
                case GoalArbitrator.State.InActive:
                case GoalArbitrator.State.Active:
                    return true;
                 default:
                    return false;
            }
        }
    }

    /// <summary>
    /// GoalのSelectを行ってもよいタイミングが来たどうか
    /// </summary>
    private bool canArbitrate()
    {
        // Undefined Cycle values fall through to true and behave like EveryFrame.
        switch (selectCycle)
        {
            case Cycle.EveryFrame:
                return true;
            case Cycle.Permitted:
                return getActiveGoal() == null;
            case Cycle.ElapsedSec:
                return CycleTimer.isOver;
        }
        return true;
    }
    
    /// <summary>
    /// 登録されたGoalがあるかどうか
    /// </summary>
    public bool hasGoals
    {
        get
        {
            return Goals.Count > 0;
        }
    }

    /// <summary>
    /// 現在、動作中のGoal
    /// </summary>
    public Goal getActiveGoal()
    {
        // Unlike getCurrentGoal, this returns null for a goal that is remembered but inactive,
        // such as after suspend or once it has finished.
        if (CurrentGoalNode == null)
        {
            return null;
        }
        if (CurrentGoalNode.Value == null)
        {
            return null;
        }
        if (CurrentGoalNode.Value.isActive == false)
        {
            return null;
        }

        return CurrentGoalNode.Value;
    }

    /// <summary>
    /// 現在のGoalノード
    /// </summary>
    private GoalArbitrator.GoalNode CurrentGoalNode;

    /// <summary>
    /// 現在のGoal（protectedアクセス）
    /// </summary>
    protected Goal getCurrentGoal()
    {
        if (CurrentGoalNode == null)
        {
            return null;
        }

        return CurrentGoalNode.Value;
    }

    /// <summary>
    /// 有効化
    /// </summary>
    private bool activateCurrentGoal()
    {
        // Goalが存在し非アクティブな場合
        if (getCurrentGoal() != null)
        {
            // Returns true only when a remembered goal was inactive and has now been activated; an
            // already active goal or no goal gives false.
            Goal current = getCurrentGoal();
            if (current.isActive == false)
            {
                current.activate();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 強制的にGoalを終了させる
    /// </summary>
    private void terminateActiveGoal()
    {
        // Does nothing when no goal is active, so a goal that processLoop already terminated after
        // finishing is not terminated again here.
        Goal goal = getActiveGoal();
        if (goal == null)
        {
            return;
        }
        
        goal.terminate();
    }

    /// <summary>
    /// 次のGoalを振り分ける
    /// （何らかの判定があり、そのGoalがactivateになるとは限らない）
    /// </summary>
    private GoalArbitrator.GoalNode arbitrateGoal(GoalArbitrator.GoalNode currentGoal)
    {
        // GoalSelector is never null after the constructor, which assigns selectMode.
        return this.GoalSelector.select(currentGoal);
    }
}

/// <summary>
/// Goalの選択基準
/// </summary>
public abstract class GoalSelector
{
    /// <summary>
    /// A shared reference to the arbitrator's list, not a copy.
    /// </summary>
    protected List<GoalArbitrator.GoalNode> Goals;

    public GoalSelector(List<GoalArbitrator.GoalNode> goals) {
        this.Goals = goals;
    }

    public abstract GoalArbitrator.GoalNode select(GoalArbitrator.GoalNode currentGoal);
}

/// <summary>
/// 評価スコアが高いGoalを遷移先に選択する
/// </summary>
public class HighScoreGoalSelector : GoalSelector
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public HighScoreGoalSelector(List<GoalArbitrator.GoalNode> goals) : base(goals)
    {
    }

    /// <summary>
    /// select
    /// </summary>
    public override GoalArbitrator.GoalNode select(GoalArbitrator.GoalNode currentGoal)
    {
        // Starting at 0 with a strict comparison means only positive scores qualify, and the
        // earliest of equal scores wins. Scores 0.2, 0.5, 0.5 give the second goal; scores that
        // are all 0 or below give null.
        float maxScore = 0.0f;
        GoalArbitrator.GoalNode highScoreGoalNode = null;
        foreach (GoalArbitrator.GoalNode goalNode in this.Goals)
        {
            if (goalNode.Value.precondition() == false)
            {
                continue;
            }
            
            float score = goalNode.Value.evaluateScore();
            if (score > maxScore)
            {
                maxScore = score;
                highScoreGoalNode = goalNode;
            }
        }
        
        return highScoreGoalNode;
    }
}

/// <summary>
/// 評価スコアが高いGoalを遷移先に選択する(最初に見つけたのが遷移先になる)
/// </summary>
public class FirstScoreGoalSelector : GoalSelector
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public FirstScoreGoalSelector(List<GoalArbitrator.GoalNode> goals) : base(goals)
    {
    }

    /// <summary>
    /// select
    /// </summary>
    public override GoalArbitrator.GoalNode select(GoalArbitrator.GoalNode currentGoal)
    {
        GoalArbitrator.GoalNode firstScoreGoalNode = null;
        foreach (GoalArbitrator.GoalNode goalNode in this.Goals)
        {
            if (goalNode.Value.precondition() == false )
            {
                continue;
            }
            
            float score = goalNode.Value.evaluateScore();
            // Takes the first goal in list order whose precondition holds and whose score is above
            // zero; the loop still evaluates the scores of all later goals that pass their
            // precondition.
            if (firstScoreGoalNode == null && score > 0.0f)
            {
                firstScoreGoalNode = goalNode;
            }
        }
        
        return firstScoreGoalNode;
    }
}

/// <summary>
/// 評価スコアが高いGoal、
/// または、Goalを順に実行する場合は次のGoalを遷移先に選択する
/// </summary>
public class StepGoalSelector : GoalSelector
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public StepGoalSelector(List<GoalArbitrator.GoalNode> goals) : base(goals)
    {
    }

    /// <summary>
    /// select
    /// </summary>
    public override GoalArbitrator.GoalNode select(GoalArbitrator.GoalNode currentGoal)
    {
        // Only the single next goal is considered. If its precondition fails or its score is not
        // positive, null is returned and arbitrate makes no switch.
        GoalArbitrator.GoalNode next = selectNextGoal(currentGoal);
        if (next != null && next.Value != null && next.Value.precondition() == true )
        {
            float score = next.Value.evaluateScore();
            if (score > 0.0f)
            {
                return next;
            }
        }
        
        return null;
    }

    /// <summary>
    /// 次に実行させるGoalNodeを取得する
    /// </summary>
    protected virtual GoalArbitrator.GoalNode selectNextGoal(GoalArbitrator.GoalNode currentGoal)
    {
        // 現在のGoalが無い場合は最初から
        if (currentGoal == null)
        {
            // Requires at least one registered goal; with no current node, the sequence starts at
            // the first goal.
            return Goals[0];
        }

        int nextIndex = Goals.IndexOf(currentGoal) + 1;
        // nextIndex > 0 rules out a node that is not in the list (IndexOf gives -1). Past the last
        // goal the sequence ends with null: with three goals and the current node at index 2,
        // nextIndex is 3 and nothing is returned.
        if (nextIndex < Goals.Count && nextIndex > 0)
        {
            return Goals[nextIndex];
        }
        
        return null;
    }
}

/// <summary>
/// 評価スコアが高いGoal、
/// または、Goalを順に実行してループする場合は次のGoalを遷移先に選択する
/// （現在のGoalが最後のGoalならば最初から）
/// </summary>
public class StepLoopGoalSelector : StepGoalSelector
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public StepLoopGoalSelector(List<GoalArbitrator.GoalNode> goals) : base(goals)
    {
    }

    /// <summary>
    /// 次に実行させるGoalNodeを取得する
    /// </summary>
    protected override GoalArbitrator.GoalNode selectNextGoal(GoalArbitrator.GoalNode currentGoal)
    {
        // 現在のGoalが無い場合は最初から
        if (currentGoal == null)
        {
            return Goals[0];
        }
        
        int nextIndex = Goals.IndexOf(currentGoal) + 1;
        if (nextIndex < Goals.Count && nextIndex > 0)
        {
            return Goals[nextIndex];
        }

        // Wraps around, so after the last goal, or for a node not in the list, the sequence
        // restarts at the first goal. With three goals and the current node at index 2, index 3
        // fails the bound and Goals[0] is returned.
        return Goals[0];
    }
}

/// <summary>
/// 評価スコアが高いGoalの内、
/// 確率に応じたGoalをランダム選択する
/// （評価スコアで確率も変動する）
/// </summary>
public class RandomGoalSelector : GoalSelector
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public RandomGoalSelector(List<GoalArbitrator.GoalNode> goals) : base(goals)
    {
    }

    /// <summary>
    /// select
    /// </summary>
    public override GoalArbitrator.GoalNode select(GoalArbitrator.GoalNode currentGoal)
    {
        // One weight per registered goal, in list order; a failed precondition gives a weight of
        // 0.
        var weights = new float[Goals.Count];

        int index = 0;
        foreach (GoalArbitrator.GoalNode goalNode in this.Goals)
        {
            if (goalNode.Value.precondition() == true)
            {
                weights[index] = goalNode.Value.evaluateScore();
            }
            else
            {
                weights[index] = 0.0f;
            }
            ++index;
        }
        
        // The weights go to Util.getRandomIndex, and a negative index is read as no choice, giving
        // null.
        int randomSelect = Util.getRandomIndex(weights);
        if (randomSelect < 0)
        {
            return null;
        }
        
        return Goals[randomSelect];
    }
}

/// <summary>
/// Goalの更新役
/// </summary>
public class GoalUpdater : IDrawDebugText
{
    /// <summary>
    /// GoalのActiveな状態
    /// </summary>
    public Goal activeGoal
    {
        get
        {
            // An active interrupt goal takes precedence over the basic one.
            if (Interrupt.getActiveGoal() != null)
            {
                return Interrupt.getActiveGoal();
            }
            else
            {
                return Basic.getActiveGoal();
            }
        }
    }
    /// <summary>
    /// 割り込みゴールが発動しているかの状態
    /// </summary>
    public bool isActiveInterrupt
    {
        get
        {
            return !(Interrupt.getActiveGoal() == null);
        }
    }

    /// <summary>
    /// 基本ゴールの選択モード
    /// </summary>
    public GoalArbitrator.Mode basicGoalSelectMode
    {
        get
        {
            return Basic.selectMode;
        }
        set
        {
            Basic.selectMode = value;
        }
    }
    /// <summary>
    /// 割り込みゴールの選択モード
    /// </summary>
    public GoalArbitrator.Mode interruptGoalSelectMode
    {
        get
        {
            return Interrupt.selectMode;
        }
        set
        {
            Interrupt.selectMode = value;
        }
    }

    /// <summary>
    /// 基本ゴールの前提条件を満たしているかを確認するタイミング
    /// </summary>
    public GoalArbitrator.Cycle basicGoalSelectCycle
    {
        get
        {
            return Basic.selectCycle;
        }
        set
        {
            Basic.selectCycle = value;
        }
    }
    /// <summary>
    /// 割り込みゴールした条件を満たしているかを確認するタイミ
    /// </summary>
    public GoalArbitrator.Cycle interruptGoalSelectCycle
    {
        get
        {
            return Interrupt.selectCycle;
        }
        set
        {
            Interrupt.selectCycle = value;
        }
    }
    
    /// <summary>
    /// 基本ゴールに関する設定を指定する
    /// </summary>
    public GoalArbitrator.Setting basicGoalSelectSetting
    {
        get
        {
            return this.BasicSetting;
        }
        set
        {
            this.BasicSetting = value;
            // The setting is stored and registered, so later edits to the same Setting object
            // reach Basic through its Owner link.
            this.Basic.registSetting(value);
        }
    }
    private GoalArbitrator.Setting BasicSetting;

    /// <summary>
    /// 割り込みゴールに関する設定を指定する
    /// </summary>
    public GoalArbitrator.Setting interruptGoalSelectSetting
    {
        get
        {
            return this.InterruptSetting;
        }
        set
        {
            this.InterruptSetting = value;
            this.Interrupt.registSetting(value);
        }
    }
    private GoalArbitrator.Setting InterruptSetting;

    /// <summary>
    /// ゴールの文脈を指定する
    /// </summary>
    /// <param name="context">ゴールの文脈</param>
    public void setup(object context)
    {
        // Context, Memory and Pool are read when a goal is added, so setup must come before
        // addBasicGoal or addInterruptGoal. This overload keeps any earlier Memory and Pool.
        Context = context;
    }

    /// <summary>
    /// ゴールの文脈・記憶部を指定する
    /// </summary>
    /// <param name="context">ゴールの文脈</param>
    /// <param name="memory">ゴールの記憶部</param>
    public void setup(object context, object memory)
    {
        Context = context;
        Memory = memory;
    }

    /// <summary>
    /// ゴールの文脈・記憶部・ゴールプールを指定する
    /// </summary>
    /// <param name="context">ゴールの文脈</param>
    /// <param name="memory">ゴールの記憶部</param>
    /// <param name="pool">ゴールプール</param>
    public void setup(object context, object memory, GoalPool pool)
    {
        Context = context;
        Memory = memory;
        Pool = pool;
    }

    /// <summary>
    /// 通常のゴールを追加する
    /// </summary>
    /// <param name="goal">追加するGoal</param>
    public void addBasicGoal(Goal goal)
    {
        if (goal == null)
        {
            return;
        }
        // Each goal receives the arbitrator it belongs to, together with the shared context,
        // memory and pool.
        goal.setup(Context, Memory, Basic, Pool);
        Basic.addGoal(goal);
    }

    /// <summary>
    /// 割り込み用のゴールを追加する
    /// </summary>
    /// <param name="goal">追加するGoal</param>
    public void addInterruptGoal(Goal goal)
    {
        if (goal == null)
        {
            return;
        }
        goal.setup(Context, Memory, Interrupt, Pool);
        Interrupt.addGoal(goal);
    }

    /// <summary>
    /// 有効化
    /// </summary>
    public void activate()
    {
        Basic.activate();
        Interrupt.activate();
        // From now on, any goal switch chosen by the interrupt arbitrator suspends the basic one;
        // terminate removes this subscription again.
        Interrupt.ArbitratedHandler += onArbitratedInterrupt;
    }

    /// <summary>
    /// Goalを実行
    /// </summary>
    /// <returns>処理が終了したかどうか</returns>
    public bool update()
    {
        // Both arbitrators tick their goals on every call. The interrupt side is processed first,
        // and while it has an active goal the basic side is not processed at all. The method
        // returns true only when neither side has an active goal.
        Basic.update();
        Interrupt.update();
        
        if (updateInterruptGoal() == true)
        {
            return false;
        }

        if (updateBasicGoal() == true)
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// 終了
    /// </summary>
    public void terminate()
    {
        Basic.terminate();
        Interrupt.terminate();
        Interrupt.ArbitratedHandler -= onArbitratedInterrupt;
    }

    /// <summary>
    /// 一時中断
    /// </summary>
    public void suspend()
    {
        Basic.suspend();
        Interrupt.suspend();
    }

    /// <summary>
    /// 再開
    /// </summary>
    public void resume()
    {
        // Interrupt resumes first. Basic resumes only if Interrupt did not end up Active, so a
        // resumed interrupt goal keeps the basic one suspended.
        Interrupt.resume();
        if (Interrupt.currentState != GoalArbitrator.State.Active)
        {
            Basic.resume();
        }
    }
    
    /// <summary>
    /// 全体を初期化
    /// </summary>
    public void clear()
    {
        Basic.clear();
        Interrupt.clear();
    }

    private GoalPool Pool = new GoalPool();
    /// <summary>
    /// Object initializers run after the constructor, so Basic reselects only when idle
    /// (Permitted), while Interrupt reselects on every pass (EveryFrame).
    /// </summary>
    private GoalArbitrator Basic = new GoalArbitrator(){selectCycle = GoalArbitrator.Cycle.Permitted};
    private GoalArbitrator Interrupt = new GoalArbitrator(){selectCycle = GoalArbitrator.Cycle.EveryFrame};
    private object Context;
    private object Memory;

    /// <summary>
    /// 割り込みを実行する
    /// </summary>
    /// <returns>処理が全て終了したかどうか</returns>
    protected bool updateInterruptGoal()
    {
        // 割り込みゴールが未実行の時は falseを返し
        // 割り込みゴール実行中は trueを返す
        if (Interrupt.process())
        {
            // Interrupt.process returned true, so no interrupt goal is running. If the interrupt
            // side is InActive rather than suspended or quit, Basic is resumed, which only has an
            // effect when an earlier interrupt switch suspended it.
            if (Interrupt.currentState == GoalArbitrator.State.InActive)
            {
                Basic.resume();
            }
        }
        else
        {
            // An interrupt goal is still running, so update skips the basic side.
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// 通常を実行する
    /// </summary>
    /// <returns>処理が全て終了したかどうか</returns>
    protected bool updateBasicGoal()
    {
        // Inverted: true while a basic goal remains active.
        return Basic.process() == false;
    }

    private void onArbitratedInterrupt(Goal next)
    {
        // Runs before the interrupt arbitrator terminates its old goal and activates the next one,
        // so the basic goal stops first.
        Basic.suspend();
    }
}
}
namespace app.AI {
    /// <summary>
    /// 経路潰し
    /// </summary>
    public class QueryCreateExtraLink
    {
        /// <summary>
        /// 経路潰しの有効判定
        /// </summary>
        protected bool MyIsValid = false;
        public bool IsValid
        {
            get
            {
                return MyIsValid;
            }
        }

        /// <summary>
        /// 対象のController
        /// </summary>
        protected AIMapEffectorController MyTargetController;
        public AIMapEffectorController TargetController
        {
            get
            {
                return MyTargetController;
            }
        }

        /// <summary>
        /// 経路の情報
        /// </summary>
        protected via.navigation.FilterSet MyFilterSet;
        public via.navigation.FilterSet FilterSet
        {
            get
            {
                return MyFilterSet;
            }
        }

        /// <summary>
        /// 一方通行
        /// </summary>
        protected bool MyIsOneWay;
        public bool IsOneWay
        {
            get
            {
                return MyIsOneWay;
            }
        }

        /// <summary>
        /// 処理失敗時のリトライカウント
        /// </summary>
        private uint MyTryCount = 0;

        /// <summary>
        /// 処理失敗時のリトライ最大数
        /// </summary>
        private uint MyTryCountLimit = 10;

        /// <summary>
        /// 構築
        /// </summary>
        public QueryCreateExtraLink(
            AIMapEffectorController targetController,
            via.navigation.FilterSet filterSet,
            bool isOneWay,
            uint tryCountLimit = 10
        )
        {
            MyTargetController = targetController;
            // A null controller leaves the query invalid, with no filter set or direction stored.
            if (targetController == null)
            {
                return;
            }

            MyFilterSet = filterSet;
            MyIsOneWay = isOneWay;
            
            // リトライ最大数が0回の場合は無効のまま
            if (tryCountLimit == 0)
            {
                // A limit of 0 keeps the query invalid even with a controller; the filter set and
                // direction are still stored.
                return;
            }

            MyTryCountLimit = tryCountLimit;
            
            MyIsValid = true;
        }

        /// <summary>
        /// 経路潰し終了
        /// </summary>
        public virtual void delete()
        {
            // Invalidates the query and drops its references; the try count is not reset.
            MyIsValid = false;
            MyTargetController = null;
            MyFilterSet = null;
        }
        
        /// <summary>
        /// リトライ数の超過判定
        /// </summary>
        /// <returns>超過した場合は true、それ以外は false</returns>
        public virtual bool checkUpdateTryCount()
        {
            // Counts first, then compares. With a limit of 3, the first two calls return false,
            // and the third returns true and invalidates the query; later calls keep returning
            // true.
            ++MyTryCount;
            if (MyTryCountLimit <= MyTryCount)
            {
                MyIsValid = false;
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 経路潰し
    /// </summary>
    public class QueryTargetCreateExtaLink : QueryCreateExtraLink
    {
        /// <summary>
        /// 経路潰しのタイプ
        /// </summary>
        public enum Type : int
        {
            /// <summary>
            /// None is also the value QueryType keeps when the constructor returns early.
            /// </summary>
            None,
            Create,
            Delete,
        }

        /// <summary>
        /// 対象のターゲット
        /// </summary>
        private AIMapDynamicExtraLinkTarget MyDynamicExtraLinkTarget;
        public AIMapDynamicExtraLinkTarget DynamicExtraLinkTarget
        {
            get
            {
                return MyDynamicExtraLinkTarget;
            }
        }

        /// <summary>
        /// 対象のタイプ
        /// </summary>
        private Type MyType;
        public Type QueryType
        {
            get
            {
                return MyType;
            }
        }

        /// <summary>
        /// 構築
        /// </summary>
        public QueryTargetCreateExtaLink(
            Type type,
            AIMapEffectorController targetController,
            via.navigation.FilterSet filterSet,
            bool isOneWay,
            AIMapDynamicExtraLinkTarget dynamicExtraLinkTarget
        ) : base(
            targetController,
            filterSet,
            isOneWay,
            10
        )
        {
            // The base call always uses a retry limit of 10. A null link target invalidates the
            // query even when the base constructor validated it, and leaves QueryType at None.
            if (dynamicExtraLinkTarget == null)
            {
                MyIsValid = false;
                return;
            }

            MyType = type;
            MyDynamicExtraLinkTarget = dynamicExtraLinkTarget;
        }

        /// <summary>
        /// 経路潰し終了
        /// </summary>
        public override void delete()
        {
            base.delete();
            // Also drops the link target, after the base has cleared validity and the shared
            // references.
            MyDynamicExtraLinkTarget = null;
        }
    }
}
