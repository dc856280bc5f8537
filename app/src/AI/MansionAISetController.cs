/*
 * Drives one enemy through a cycle of waiting, spawning at a level point, waiting again and
 * despawning, using a GoalUpdater whose basic goals run in StepLoop selection. initialize stores
 * the enemy id and parameters and disables the behaviour. Enabling clears the spawn-related
 * memory, subscribes to Wwise posted events and activates the updater, and disabling undoes both.
 * Each update refreshes the player object, the sound-detection timer and the camera-visibility
 * flag before ticking the updater, so goals read current values. Goals share one WorkingMemory
 * with the chosen spawn and despawn times, the first-spawn flag, a reserved dynamic-data name and
 * the last set info, and sounds from the audio callback can shorten the spawn timers.
 */
using System;
using System.Collections.Generic;
using via;
using via.wwise;

namespace app.AI
{
    [via.attribute.UpdateOrderAttribute(-70)]
    public class MansionAISetController : DoomsBehavior, IMansionAISetController, IDrawDebugText
    {
        /// <summary>
        /// Shared by every goal through setup; fields written by one goal, such as LastSetInfo, are
        /// read by another.
        /// </summary>
        protected WorkingMemory Memory = new WorkingMemory();

        protected GoalUpdater MansionAISetUpdater = new GoalUpdater();

        private EnemyID EnemyID;
        private MansionAIEnemyParameter EnemyParam;
        private GameObject EnemyObj;
        private IEnemyOrder EnemyOrder;
        private IEnemyStatus EnemyStatus;

        public MansionAIEnemyParameter enemyParam { get { return this.EnemyParam; } }
        public EnemyID enemyID { get { return this.EnemyID; } }
        public GameObject enemyObj { get { return this.EnemyObj; } }
        public IEnemyOrder enemyOrder { get { return this.EnemyOrder; } }
        public IEnemyStatus enemyStatus { get { return this.EnemyStatus; } }
        /// <summary>
        /// Filled lazily in updateInternal and kept once found.
        /// </summary>
        public GameObject playerObj { get; private set; }
        /// <summary>
        /// Recomputed at the start of every update, before the goals run.
        /// </summary>
        public bool isEnemyInCameraView { get; private set; }

        /// <summary>
        /// Must run before the behaviour starts, because doStart finds the enemy object by EnemyID;
        /// the behaviour is left disabled so the cycle begins only when something enables it.
        /// </summary>
        public void initialize(EnemyID enemyID, MansionAIEnemyParameter enemyParam)
        {
            this.EnemyID = enemyID;
            this.EnemyParam = enemyParam;

            base.Enabled = false;
        }

        /// <summary>
        /// The name is stored only when the parameters carry DynamicData; SpawnWait consumes it on
        /// its next activation and then clears it.
        /// </summary>
        public void reserveNextDynamicData(string dataName)
        {
            var dynamicData = this.EnemyParam.DynamicData;
            if (dynamicData != null)
            {
                this.Memory.DynamicDataName = dataName;
            }
        }

        public string getReservedNextDynamicData()
        {
            return this.Memory.DynamicDataName;
        }

        public void clearNextDynamicData()
        {
            this.Memory.DynamicDataName = string.Empty;
        }

        /// <summary>
        /// The four goals are added in this order and the updater selects them in StepLoop mode;
        /// the Em2000 subclass skips this method and builds its own list.
        /// </summary>
        protected override void doAwake()
        {
            base.doAwake();
            this.MansionAISetUpdater.setup(this, this.Memory);
            this.MansionAISetUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.StepLoop,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };
            this.MansionAISetUpdater.addBasicGoal(new DespawnWait());
            this.MansionAISetUpdater.addBasicGoal(new Despawn());
            this.MansionAISetUpdater.addBasicGoal(new SpawnWait());
            this.MansionAISetUpdater.addBasicGoal(new Spawn());
        }

        protected override void doStart()
        {
            base.doStart();

            // If no object matches, order and status stay null and every GoalBase precondition
            // fails because EnemyObj is null.
            this.EnemyObj = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(EnemyID));

            if (this.EnemyObj != null)
            {
                this.EnemyOrder = Util.getCharacterOrder<IEnemyOrder>(this.EnemyObj);
                this.EnemyStatus = Util.getCharacterStatus<IEnemyStatus>(this.EnemyObj);
            }
        }

        /// <summary>
        /// updateInternal runs first so the goals see this frame's camera flag and sound state.
        /// </summary>
        public override void update()
        {
            base.update();
            this.updateInternal();
            this.MansionAISetUpdater.update();
        }

        protected override void doOnEnable()
        {
            base.doOnEnable();

            WwiseManager.PostedEvent += this.onPostedEvent;

            {
                // 最初のスポーンに関わるメモリをクリアする
                this.Memory.IsFirstSpawn = true;
                this.Memory.LastSetInfo = null;
                this.Memory.DynamicDataName = string.Empty;
                // Dropping the pending sound detection also stops an earlier sound from shortening
                // the first spawn wait.
                this.Memory.SndDetectInfo.clear();
            }

            // Activation comes after the memory reset, so goals activated from here see the
            // cleared state.
            this.MansionAISetUpdater.activate();
        }

        protected override void doOnDisable()
        {
            base.doOnDisable();

            // Removes the handler that doOnEnable added.
            if (WwiseManager.PostedEvent != null)
            {
                WwiseManager.PostedEvent -= this.onPostedEvent;
            }

            this.MansionAISetUpdater.terminate();
        }

        private void updateInternal()
        {
            // The player is fetched each update until the object manager returns one, then cached.
            if (this.playerObj == null)
            {
                this.playerObj = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            }

            this.Memory.update();

            {
                // 敵がカメラビュー内にいるかどうか。判定が厳しいか。
                // ゲーム要件的に厳しすぎるので、タイトな判定を実施する
                this.isEnemyInCameraView = false;
                if (this.EnemyObj != null &&
                    this.EnemyObj.Draw)
                {
                    // Four joints are tested and the first one inside the camera view ends the
                    // loop; for example, only the right foot being visible still sets the flag
                    // true. A hidden object or missing joints leave it false.
                    uint[] joint_hashs = { HumanJoint.Hash.Head, HumanJoint.Hash.Stomach, HumanJoint.Hash.L_Foot, HumanJoint.Hash.R_Foot };

                    for (int i = 0; i < joint_hashs.Length; i++)
                    {
                        var joint = this.EnemyObj.Transform.getJointByHash(joint_hashs[i]);
                        if (joint != null)
                        {
                            var isInCamera = SingletonBehavior<CameraManager>.Instance.isInCameraView(joint.Position);
                            if (isInCamera)
                            {
                                this.isEnemyInCameraView = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every posted Wwise event; the sound info keeps its state under a lock because
        /// the update path and the goals also read and change it.
        /// </summary>
        private void onPostedEvent(PostedEventInfo postedEventInfo)
        {
            this.Memory.SndDetectInfo.postEvent(this.EnemyParam.DynamicDataForSndDetect, postedEventInfo);
        }

        /// <summary>
        /// Values shared between the goals of one cycle; doOnEnable resets the spawn-related
        /// fields.
        /// </summary>
        protected class WorkingMemory
        {
            /// <summary>
            /// Set by the spawn or wall-break execute goals and read by DespawnWait to pick its
            /// timer range.
            /// </summary>
            public MansionAISetInfo LastSetInfo;

            public void update()
            {
                this.SndDetectInfo.update();
            }

            /// <summary>
            /// These defaults are replaced by SpawnWait and DespawnWait before their timers use
            /// them, except when EnemyParam is null in SpawnWait.
            /// </summary>
            public float SpawnTime = 5.0f;
            public float DespawnTime = 5.0f;
            /// <summary>
            /// Stays true until the first SpawnWait activation that has parameters, which then uses
            /// the start-spawn range.
            /// </summary>
            public bool IsFirstSpawn = true;
            public string DynamicDataName = string.Empty;
            public SoundDetectionInfo SndDetectInfo = new SoundDetectionInfo();
        }

        /// <summary>
        /// Keeps the level of the last relevant sound and a hold window of IntervalSec seconds;
        /// while the window runs, only a louder sound replaces the level, and affectTimer applies a
        /// pending detection once.
        /// </summary>
        protected class SoundDetectionInfo
        {
            private TinyTimer SndDetectTimer = new TinyTimer();
            private object LockObj = new object();

            private bool IsSndDetected;
            private DetectionParam.Level SndDetectLevel;

            public void postEvent(MansionAIEnemyDynamicDataForSndDetect data, PostedEventInfo postedEventInfo)
            {
                if (data != null)
                {
                    // The level is computed before taking the lock, so only the comparison and the
                    // writes are guarded.
                    var detectLevel = (DetectionParam.Level)WwiseContainerApp.getDetectionLevel(postedEventInfo);

                    lock (this.LockObj)
                    {
                        // Example: with level 2 stored and the window still running, an incoming
                        // level 1 or 2 is ignored, while level 3 replaces it and restarts the
                        // window.
                        if (this.SndDetectTimer.isMove && this.SndDetectLevel >= detectLevel)
                        {
                            // 更新中で、既に高いレベルの音を受け取っていたら更新しない
                            return;
                        }

                        // Only levels listed in the detection parameters are recorded; other
                        // levels leave the stored state untouched.
                        if (data.Params.Exists((p) => p.Level == detectLevel))
                        {
                            this.IsSndDetected = true;
                            this.SndDetectLevel = detectLevel;
                            this.SndDetectTimer.set(data.IntervalSec, false, TinyTimer.Mode.Up);
                        }
                    }
                }
            }

            /// <summary>
            /// Advances a goal's timer by a share of its time; for example, a timeSec of 10 and a
            /// SpawnSecSubRate of 0.3 move it forward 3 seconds. The flag is cleared even when no
            /// parameter matches, so each detection is applied at most once.
            /// </summary>
            public void affectTimer(MansionAIEnemyDynamicDataForSndDetect data, TinyTimer tinyTimer)
            {
                if (data != null)
                {
                    lock (this.LockObj)
                    {
                        if (this.IsSndDetected)
                        {
                            // 音でレベルを上げる
                            var param = data.Params.Find(p => p.Level == this.SndDetectLevel);
                            if (param != null)
                            {
                                var add_time = tinyTimer.timeSec * param.SpawnSecSubRate;
                                tinyTimer.forward(add_time);
                            }

                            this.IsSndDetected = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Ticks the hold window; reached through WorkingMemory.update on every controller
            /// update.
            /// </summary>
            public void update()
            {
                lock (this.LockObj)
                {
                    this.SndDetectTimer.update();
                }
            }

            /// <summary>
            /// Clears the pending detection and the window but keeps the last level.
            /// </summary>
            public void clear()
            {
                lock (this.LockObj)
                {
                    this.IsSndDetected = false;
                    this.SndDetectTimer.clear();
                }
            }
        }

        /// <summary>
        /// Base for all goals here; the zone is looked up at setup by the enemy id, and a goal can
        /// only start while the enemy object and parameters exist.
        /// </summary>
        protected class GoalBase : AIGoal<MansionAISetController, WorkingMemory>
        {
            protected MansionAIZone Zone;

            protected override void doSetup()
            {
                base.doSetup();
                this.Zone = SingletonBehavior<MansionAI>.Instance.findZone(Context.EnemyID);
            }

            public override bool precondition()
            {
                if (Context.EnemyObj == null)
                {
                    return false;
                }

                if (Context.EnemyParam == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Waits a random time before spawning; sound detections can shorten the wait.
        /// </summary>
        private class SpawnWait : GoalBase
        {
            private TinyTimer Timer = new TinyTimer();

            protected override void activateOwn()
            {
                base.activateOwn();

                if (Context.EnemyParam != null)
                {
                    // The first wait after enabling uses the start range, and every later wait
                    // uses the normal range.
                    if (Memory.IsFirstSpawn)
                    {
                        // 最初のスポーン
                        Memory.SpawnTime = Util.getRandF(Context.EnemyParam.MinStartSpawnSec, Context.EnemyParam.MaxStartSpawnSec);
                    }
                    else
                    {
                        // 通常
                        Memory.SpawnTime = Util.getRandF(Context.EnemyParam.MinSpawnSec, Context.EnemyParam.MaxSpawnSec);
                    }

                    // 退場関係の動的データを適用
                    var paramName = Memory.DynamicDataName;
                    // A reserved dynamic-data name scales the wait; for example, a 20 second wait
                    // with SpawnSecRate 0.5 becomes 10 seconds. The reservation is cleared even
                    // when no parameter has that name.
                    if (!string.IsNullOrWhiteSpace(paramName))
                    {
                        MansionAIEnemyDynamicData.Param param = Context.EnemyParam.DynamicData.Params.Find((p) => p.Name == paramName);
                        if (param != null)
                        {
                            Memory.SpawnTime *= param.SpawnSecRate;
                        }

                        Memory.DynamicDataName = string.Empty;
                    }

                    Memory.IsFirstSpawn = false;
                }

                // With no EnemyParam, the previous Memory.SpawnTime (5 seconds at first) is
                // reused.
                this.Timer.set(Memory.SpawnTime, false, TinyTimer.Mode.Up);
            }

            protected override bool processOwn()
            {
                base.processOwn();

                // 音による登場レベル変化
                Memory.SndDetectInfo.affectTimer(Context.EnemyParam.DynamicDataForSndDetect, this.Timer);

                // Returns true once the timer has run out, which ends the wait.
                if (Timer.checkUpdate(false))
                {
                    return true;
                }

                return false;
            }
        }        

        /// <summary>
        /// Holds one SpawnCore sub-goal; its own processOwn never returns true, so it finishes only
        /// when SpawnCore reports success.
        /// </summary>
        private class Spawn : GoalBase
        {
            protected override void activateOwn()
            {
                base.activateOwn();

                this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
                {
                    selectMode = GoalArbitrator.Mode.HighScore,
                    selectCycle = GoalArbitrator.Cycle.Permitted
                };

                var goal = new SpawnCore();
                goal.SuccessHandler += () => this.sendSuccessEvent();
                this.SubGoalUpdater.addBasicGoal(goal);
            }

            protected override bool processOwn()
            {
                base.processOwn();

                return false;
            }

            protected override void terminateOwn()
            {
                base.terminateOwn();
            }
        }

        /// <summary>
        /// Chooses where to spawn: normally a random active point, or a forced spawn through
        /// interrupt goals once ForceSpawnTimer runs out.
        /// </summary>
        private class SpawnCore : GoalBase
        {
            private List<MansionAIPoint> CurrentPoints;
            /// <summary>
            /// Counts up to a random force-spawn time; the IsTimerOver evaluators of the interrupt
            /// goals read it.
            /// </summary>
            private TinyTimer ForceSpawnTimer = new TinyTimer();
            /// <summary>
            /// Set when the goal is terminated for reactivation, so the next activation keeps the
            /// running force timer.
            /// </summary>
            private bool IsForceSpawnTimerCarriedOver;


            // 実行条件
            public override bool precondition()
            {
                if (!this.Zone.isPlayerInZone)
                {
                    return false;
                }

                return base.precondition();
            }

            protected override void activateOwn()
            {
                base.activateOwn();

                this.CurrentPoints = SingletonBehavior<MansionAI>.Instance.findPoints(Context.EnemyID);
                // Without points, no sub-goals or force timer are set up.
                if (this.CurrentPoints.Count > 0)
                {
                    // ポイント機能を有効化
                    this.CurrentPoints.ForEach((p) => p.Enabled = true);

                    // 基本
                    this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
                    {
                        selectMode = GoalArbitrator.Mode.Random,
                        selectCycle = GoalArbitrator.Cycle.Permitted
                    };

                    // Normal spawns: each point scores through IsPointActive, and Random selection
                    // picks among them.
                    foreach (var point in this.CurrentPoints)
                    {
                        var goal = this.make_SpawnExecuteGoal(point);
                        goal.SuccessHandler += () => this.sendSuccessEvent();
                        this.SubGoalUpdater.addBasicGoal(goal);
                    }

                    // 割り込み（登場から一定時間が経つと登場が始まる）
                    this.SubGoalUpdater.interruptGoalSelectSetting = new GoalArbitrator.Setting
                    {
                        selectMode = GoalArbitrator.Mode.HighScore,
                        selectCycle = GoalArbitrator.Cycle.Permitted
                    };

                    // Each point also gets a forced variant that can interrupt the normal goals.
                    foreach (var point in this.CurrentPoints)
                    {
                        var goal = this.make_ForceSpawnExecuteGoal(point);
                        goal.SuccessHandler += () => this.sendSuccessEvent();
                        this.SubGoalUpdater.addInterruptGoal(goal);
                    }

                    // 時間切れのタイマーをセット
                    if (!this.IsForceSpawnTimerCarriedOver)
                    {
                        this.ForceSpawnTimer.set(Util.getRandF(Context.EnemyParam.MinForceSpawnSec, Context.EnemyParam.MaxForceSpawnSec), false, TinyTimer.Mode.Up);
                    }
                }
            }

            protected override bool processOwn()
            {
                base.processOwn();

                // A zone change rebuilds the goals; terminateOwn sees isReactivating and marks the
                // force timer to carry over.
                if (Zone.isPlayerInZoneChanged)
                {
                    this.reActivate();

                    return true;
                }

                // 音による登場レベル変化
                Memory.SndDetectInfo.affectTimer(Context.EnemyParam.DynamicDataForSndDetect, this.ForceSpawnTimer);

                this.ForceSpawnTimer.update();

                return false;
            }

            protected override void terminateOwn()
            {
                base.terminateOwn();

                // ポイント機能を無効化
                this.CurrentPoints.ForEach((p) => p.Enabled = false);

                // A normal termination clears the carry-over, so the next activation draws a fresh
                // force time.
                if (this.isReactivating)
                {
                    // 継承
                    this.IsForceSpawnTimerCarriedOver = true;
                }
                else
                {
                    // そのまま出してもいい
                    this.IsForceSpawnTimerCarriedOver = false;
                }
            }

            private SpawnExecuteFromPoint make_SpawnExecuteGoal(MansionAIPoint point)
            {
                var goal = new SpawnExecuteFromPoint
                {
                    Point = point,
                    IsForceSpawn = false
                };

                goal.evaluation.addEvaluator(new MansionAIEvaluator.IsPointActive { Point = point });

                return goal;
            }

            private SpawnExecuteFromPoint make_ForceSpawnExecuteGoal(MansionAIPoint point)
            {
                var goal = new SpawnExecuteFromPoint
                {
                    Point = point,
                    IsForceSpawn = true
                };

                // A forced spawn needs the point not to be asleep, the force timer to be over, the
                // player inside the near-range check (distance 100, height 2.5) around the point,
                // and the appear position outside the camera view.
                goal.evaluation.addEvaluator(new MansionAIEvaluator.IsPointSleep { IsInverse = true });
                goal.evaluation.addEvaluator(new MansionAIEvaluator.IsTimerOver(this.ForceSpawnTimer));
                goal.evaluation.addEvaluator(new MansionAIEvaluator.CommonNearRange { ownerObj = point.GameObject, targetObj = Context.playerObj, checkDistance = 100.0f, outHeight = 2.5f });
                goal.evaluation.addEvaluator(new MansionAIEvaluator.IsAppearPosOutCameraView { Point = point });

                return goal;
            }

            /// <summary>
            /// Adds one SpawnExecute per set info of its point, chosen at random, and passes the
            /// forced flag down.
            /// </summary>
            private class SpawnExecuteFromPoint : GoalBase
            {
                public MansionAIPoint Point { get; set; }
                public bool IsForceSpawn { get; set; }

                public override bool precondition()
                {
                    if (this.Point == null)
                    {
                        return false;
                    }

                    return base.precondition();
                }

                protected override void activateOwn()
                {
                    base.activateOwn();

                    this.SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
                    {
                        selectMode = GoalArbitrator.Mode.Random,
                        selectCycle = GoalArbitrator.Cycle.Permitted
                    };

                    foreach (var setInfo in this.Point.setInfos)
                    {
                        var goal = new SpawnExecute
                        {
                            SetInfo = setInfo,
                            IsForceSpawn = this.IsForceSpawn
                        };
                        goal.SuccessHandler += () => this.sendSuccessEvent();
                        this.SubGoalUpdater.addBasicGoal(goal);
                    }
                }
            }

            /// <summary>
            /// Performs the spawn in one step: activateOwn places the enemy, and processOwn reports
            /// success on its first call.
            /// </summary>
            private class SpawnExecute : GoalBase
            {
                public MansionAISetInfo SetInfo { get; set; }
                public bool IsForceSpawn { get; set; }

                public override bool precondition()
                {
                    if (this.SetInfo == null)
                    {
                        return false;
                    }

                    return base.precondition();
                }

                protected override void activateOwn()
                {
                    base.activateOwn();

                    // The enemy is activated before the appear set is ordered.
                    Util.setActive(Context.EnemyObj, true);
                    Context.EnemyOrder.setThinkAppear(this.SetInfo.appearSet);

                    if (this.IsForceSpawn)
                    {
                        // Forced spawns mark an Em3000ActionController, when the enemy has one, as
                        // driven by this AI.
                        var actionController = Context.EnemyObj.getComponent<app.Em3000.Em3000ActionController>();
                        if (actionController != null)
                        {
                            actionController.IsMansionAI = true;
                        }
                    }

                    var thinkBase = Context.EnemyObj.getComponent<EnemyThinkBase>();
                    if (thinkBase != null)
                    {
                        // Clears any previous target, with the outer reason, before the warp.
                        thinkBase.setTarget(null, EnemyThinkBase.ReasonType.Outer);
                    }

                    vec3 pos;
                    Quaternion quat;
                    // The set info supplies the position and rotation for this enemy, and the
                    // order warps it there.
                    this.SetInfo.getAppearCoord(Context.EnemyObj, out pos, out quat);
                    Context.EnemyOrder.warp(pos, quat);

                    // DespawnWait later reads IsPlayerFind from this to choose its timer range.
                    Memory.LastSetInfo = this.SetInfo;
                }

                protected override bool processOwn()
                {
                    // Set infos flagged IsPlayerFind, and every forced spawn, make the enemy see
                    // the player at once.
                    if (this.SetInfo.IsPlayerFind || this.IsForceSpawn)
                    {
                        Context.EnemyOrder.senseVisionDirect(Context.playerObj);
                    }

                    this.sendSuccessEvent();

                    return true;
                }

                protected override void terminateOwn()
                {
                    base.terminateOwn();
                }
            }
        }

        /// <summary>
        /// Counts how long the enemy stays both undiscovered and out of the camera view, and
        /// finishes when the timer runs out unless a ForbidDespawn effector covers the enemy.
        /// </summary>
        private class DespawnWait : GoalBase
        {
            private TinyTimer Timer = new TinyTimer();
            private bool IsUndiscoveryTimer;

            private MansionAIEffectorZone EffectorZone;

            protected override void activateOwn()
            {
                base.activateOwn();

                this.Timer.clear();
                this.EffectorZone = SingletonBehavior<MansionAI>.Instance.findEffectorZone(Context.enemyID);

                if (Context.EnemyParam != null)
                {
                    // A spawn whose set info does not find the player uses the undiscovery range;
                    // no LastSetInfo, or a player-finding spawn, uses the normal range.
                    if (Memory.LastSetInfo != null &&
                        !Memory.LastSetInfo.IsPlayerFind)
                    {
                        // プレイヤーの位置ロジックによる出現で、プレイヤーを補足できていない場合

                        this.setDespawnTimerForUndiscovery();
                    }
                    else
                    {
                        this.setDespawnTimer();
                    }
                }
            }

            protected override bool processOwn()
            {
                base.processOwn();

                // ゲームの思惑に関係ないところで非アクティブ化されたら
                if (!Context.EnemyObj.Update && !Context.EnemyObj.Draw)
                {
                    return true;
                }

                // The first discovery swaps an undiscovery timer for a fresh normal timer; any
                // later discovery only resets the timer.
                if (Context.EnemyStatus.isDiscovery)
                {
                    // 見つかっていたらタイマーを戻す
                    if (this.IsUndiscoveryTimer)
                    {
                        this.setDespawnTimer();
                    }
                    else
                    {
                        this.Timer.reset();
                    }
                }
                else
                {
                    // Being in the camera view resets the timer, so it expires only after the full
                    // time has passed unseen.
                    if (Context.isEnemyInCameraView)
                    {
                        // カメラの中に敵が居たらタイマーをクリアする
                        this.Timer.reset();
                    }
                    else
                    {
                        if (this.Timer.checkUpdate(false))
                        {
                            // 一定時間以上カメラビュー外にいる場合退場

                            //＜コライダー討伐等のゲーム要請以外で退場を禁止したい＞
                            //  ゲーム進行において退場を禁止したいことがたまに発生するが、
                            //  AIの情報を弄らないと実現できないので、イベントアクションを挿して対応する。
                            //  EM3000のみ対応
                            if (this.EffectorZone != null)
                            {
                                // A ForbidDespawn effector in the enemy's effector zone keeps this
                                // goal running even though the timer is over.
                                if (this.EffectorZone.checkEffector(MansionAIEffectorZoneGroup.EffectorTypeEnum.ForbidDespawn, Context.enemyObj))
                                {
                                    // 退場禁止対象だったら退場を許可しない
                                    return false;
                                }
                            }

                            return true;
                        }
                    }
                }

                return false;
            }

            protected override void terminateOwn()
            {
                base.terminateOwn();
            }

            private void setDespawnTimer()
            {
                Memory.DespawnTime = Util.getRandF(Context.EnemyParam.MinDespawnSec, Context.EnemyParam.MaxDespawnSec);
                this.Timer.set(Memory.DespawnTime, false, TinyTimer.Mode.Up);
                this.IsUndiscoveryTimer = false;
            }

            private void setDespawnTimerForUndiscovery()
            {
                Memory.DespawnTime = Util.getRandF(Context.EnemyParam.MinUndiscoveryDespawnSec, Context.EnemyParam.MaxUndiscoveryDespawnSec);
                this.Timer.set(Memory.DespawnTime, false, TinyTimer.Mode.Up);
                this.IsUndiscoveryTimer = true;
            }
        }

        /// <summary>
        /// Adds one DespawnExecute that runs only when its evaluators permit disappearing and the
        /// enemy is out of the camera view; the goal also ends if the object was deactivated
        /// elsewhere.
        /// </summary>
        private class Despawn : GoalBase
        {
            protected override void activateOwn()
            {
                base.activateOwn();

                var goal = this.make_DespawnExecuteGoal();
                this.SubGoalUpdater.addBasicGoal(goal);
            }

            protected override bool processOwn()
            {
                // ゲームの思惑に関係ないところで非アクティブ化されたら
                if (!Context.EnemyObj.Update && !Context.EnemyObj.Draw)
                {
                    return true;
                }

                return false;
            }

            protected override void terminateOwn()
            {
                base.terminateOwn();
            }

            private DespawnExecute make_DespawnExecuteGoal()
            {
                var goal = new DespawnExecute();
                goal.evaluation.addEvaluator(new MansionAIEvaluator.PermitDisappearCondition());
                goal.evaluation.addEvaluator(new MansionAIEvaluator.IsEnemyOutCameraViewCondtion());
                goal.SuccessHandler += () => this.sendSuccessEvent();

                return goal;
            }
        
            /// <summary>
            /// Deactivates the enemy and reports success from within activateOwn.
            /// </summary>
            private class DespawnExecute : GoalBase
            {
                protected override void activateOwn()
                {
                    base.activateOwn();

                    Util.setActive(Context.EnemyObj, false);

                    this.sendSuccessEvent();
                }

                protected override bool processOwn()
                {
                    return true;
                }

                protected override void terminateOwn()
                {
                    base.terminateOwn();
                }
            }
        }
    }
}
