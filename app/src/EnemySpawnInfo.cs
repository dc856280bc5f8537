using System;
using System.Collections.Generic;
using via;
using via.attribute;
using app.AI;

namespace app
{
    /// <summary>
    /// Where and how one enemy of a generator's pool appears. The EnemyGenerator drives it: it asks
    /// for an operation (requestedOperation), hands it a free pooled instance (EnemyInstance) and
    /// calls spawnInstance, setupInstance, suspendInstance, completedSuspending, killInstance and
    /// completedFinishDead; each step tells the listeners through the Completed… handlers.
    /// </summary>
    [UpdateOrder(UpdateOrderGroup.EnemySpawnInfo)]
    public class EnemySpawnInfo : DoomsBehavior
    {
        public enum SuspendType
        {
            None,
            /// <summary>
            /// Suspended by a Suspend operation.
            /// </summary>
            Order,
            /// <summary>
            /// The enemy suspended itself (IEnemyStatus.isSelfSuspended); it comes back only through
            /// a ReAppearance.
            /// </summary>
            Self,
        }

        [Serializable]
        public class RespawnCondition
        {
            [DataMember]
            public bool IsUse = false;

            [DataMember]
            [Description("リスポーンの上限回数(-1:無制限)")]
            public int LimitOfRespawn = -1;

            [DataMember]
            [Description("完了してからリスポーンするまでの時間(秒)")]
            public float IntervalTime = 0f;
        }

        /// <summary>
        /// Holds an operation back while the position is on screen. Ranges are fractions of the
        /// screen around its centre (CameraManager.isInCameraView).
        /// </summary>
        [Serializable]
        public class InCameraCondition
        {
            [DataMember]
            public bool IsCheck = false;

            [DataMember]
            public float RangeX = 1f;

            [DataMember]
            public float RangeY = 1f;

            [DataMember]
            [Description("遮蔽されていれば見えていないとする")]
            public bool IsCheckIntersect = true;
        }

        [Serializable]
        public class ResumeParameter
        {
            [DataMember]
            public List<GameObjectRef> ResumePoints = new List<GameObjectRef>();

            [DataMember]
            [Description("未生成でも復帰で生成する")]
            public bool IsResumeWithSpawn = false;

            [DataMember]
            [Description("子のSpawnInfoも復帰させる")]
            public bool WithChildren = true;

            [DataMember]
            [Description("セルフ中断してから再出現できるまでの時間(秒)")]
            public float ReappearanceInvalidTime = 0f;

            [DataMember]
            public InCameraCondition inCameraCondition = new InCameraCondition();
        }

        [Serializable]
        public class SuspendParameter
        {
            [DataMember]
            [Description("中断前に向かう地点(空ならその場)")]
            public GameObjectRef SuspendPoint;

            [DataMember]
            public InCameraCondition inCameraCondition = new InCameraCondition();

            /// <summary>
            /// Self-suspend (Molded enemies): with isUseSelfSuspend the enemy suspends itself when
            /// it has seen its target for no longer than selfSuspendTime. It waits the reserve time
            /// first: selfSuspendReserveTimeEvenOnce until it has once suspended itself,
            /// selfSuspendReserveTime after that.
            /// </summary>
            [DataMember]
            public bool isUseSelfSuspend = false;

            [DataMember]
            public float selfSuspendTime = 0f;

            [DataMember]
            public float selfSuspendReserveTime = 0f;

            [DataMember]
            public float selfSuspendReserveTimeEvenOnce = 0f;
        }

        [Serializable]
        public class TimeLimitParameter
        {
            [DataMember]
            [Description("空きインスタンスを待つ時間(秒、0以下:無制限)")]
            public float TimeLimit = 0f;
        }

        [Serializable]
        public class SpecifiedRankParameter
        {
            [DataMember]
            public string SpecifiedDirectivesName = "";

            [DataMember]
            public string SpecifiedResistParameterName = "";

            [DataMember]
            public string SpecifiedSlipParameterName = "";
        }

        /// <summary>
        /// What a suspend keeps of the enemy: its own save data and that of the spawn option.
        /// </summary>
        public class SaveDataClass : EnemyStatus.EnemySaveDataClass
        {
            public EnemyStatus.EnemySaveDataClass enemySaveData;

            public EnemySpawnInfoOptionBase.OptionSaveData optionSaveData;
        }

        [DataMember]
        [Description("プールのインスタンス名")]
        public string UnitAlias = "";

        [DataMember]
        [Description("空きが無くても使用中のインスタンスを使って生成する")]
        public bool IsForceSpawn = false;

        [DataMember]
        [Description("生成後、コマンドアクションの要求を待ってから表示する")]
        public bool IsWaitRequestCommandAction = false;

        /// <summary>
        /// Set in the scene data: the spawned enemy takes the player as its target from the start.
        /// </summary>
        [DataMember]
        public bool isPlayerTargetingAtStart = false;

        [DataMember]
        public AttackPermitGroup AttackPermitGroupID;

        [DataMember]
        [Description("外部指定の生成位置(externalLocationの番号で選ぶ)")]
        public List<GameObjectRef> ExternalLocations = new List<GameObjectRef>();

        [DataMember]
        public RespawnCondition Respawn = new RespawnCondition();

        [DataMember]
        public ResumeParameter resumeParameter = new ResumeParameter();

        [DataMember]
        public SuspendParameter suspendParameter = new SuspendParameter();

        [DataMember]
        public TimeLimitParameter TimeLimitCondition = new TimeLimitParameter();

        [DataMember]
        public SpecifiedRankParameter specifiedRankParameter = new SpecifiedRankParameter();

        [InstanceGuid]
        public Guid guid = Guid.Empty;

        public event Action<EnemySpawnInfo> CompletedSpawnHandler = (info) => { };
        public event Action<EnemySpawnInfo> TimeoutSpawnHandler = (info) => { };
        public event Action<EnemySpawnInfo> CompletedKillHandler = (info) => { };
        public event Action<EnemySpawnInfo> CompletedFinishDeadHandler = (info) => { };
        public event Action<EnemySpawnInfo> CompletedSuspendHandler = (info) => { };

        public EnemySpawnInfoOptionBase option { get; set; }

        /// <summary>
        /// An operation set under way is not completed until it ends.
        /// </summary>
        public EnemyGenerator.Operation requestedOperation
        {
            get { return this.RequestedOperation; }
            set
            {
                this.RequestedOperation = value;
                if (value != EnemyGenerator.Operation.None) {
                    this.isCompletedOperation = false;
                }
            }
        }
        EnemyGenerator.Operation RequestedOperation;

        /// <summary>
        /// True from the end of an operation (a spawn's setup, a suspend, a kill) until the next one is set under way.
        /// </summary>
        public bool isCompletedOperation { get; set; }

        public SuspendType suspendType { get; set; }

        public float reappearanceInvalidTimer { get; set; }

        public float intervalTimer { get; set; }

        public int countOfRespawned { get; set; }

        public float elapsedRequestWaitTimer { get; set; }

        public bool IsCompleted { get; set; }

        public bool isCompleted
        {
            get { return this.IsCompleted; }
        }

        /// <summary>
        /// True once an instance has been spawned for this info.
        /// </summary>
        public bool IsSpawned { get; private set; }

        public bool IsSelfSuspendedEvenOnce { get; set; }

        public bool hasBackup { get; set; }

        public int externalLocation { get; set; }

        public bool useDeadCorner { get; set; }

        public GameObject resumePointObject { get; set; }

        public GameObject EnemyInstanceHome { get; set; }

        public GameObject EnemyInstance
        {
            get { return this.MyEnemyInstance; }
            set
            {
                this.MyEnemyInstance = value;
                this.MyEnemyStatus = (value != null) ? Util.getCharacterStatus<IEnemyStatus>(value) : null;
                this.MyEnemyOrder = (value != null) ? Util.getCharacterOrder<IEnemyOrder>(value) : null;
            }
        }

        public IEnemyStatus EnemyStatus
        {
            get { return this.MyEnemyStatus; }
        }

        public IEnemyOrder EnemyOrder
        {
            get { return this.MyEnemyOrder; }
        }

        public RespawnCondition currentRespawnCondition
        {
            get { return this.Respawn; }
        }

        /// <summary>
        /// An instance is out and has neither completed nor run out of health.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                return this.EnemyInstance != null && this.IsCompleted == false &&
                       (this.EnemyStatus == null || this.EnemyStatus.isHealthZero == false);
            }
        }

        private GameObject MyEnemyInstance;
        private IEnemyStatus MyEnemyStatus;
        private IEnemyOrder MyEnemyOrder;
        private SaveDataClass Backup;
        private AIThinkAppearSet ReservedAppearSet;
        private AIThinkStateSet ReservedStateSet;
        private bool IsReserved;

        /// <summary>
        /// Another object's event action (a grapple and the like) drives the instance.
        /// </summary>
        public bool isUnderOutsideControl()
        {
            if (this.EnemyInstance == null) {
                return false;
            }
            EventActionController controller = this.EnemyInstance.getComponent<EventActionController>();
            return controller != null && controller.isActive;
        }

        public bool canRequestOperation()
        {
            return this.requestedOperation == EnemyGenerator.Operation.None;
        }

        /// <summary>
        /// Whether the place the operation concerns (the instance, else the resume point, else the
        /// spawn position) is seen by the camera under the condition.
        /// </summary>
        public bool isInCamera(InCameraCondition condition)
        {
            if (condition == null || condition.IsCheck == false) {
                return false;
            }
            GameObject target = this.EnemyInstance;
            if (target == null || target.UpdateSelf == false) {
                target = (this.resumePointObject != null) ? this.resumePointObject : this.spawnPointObject();
            }
            return SingletonBehavior<CameraManager>.Instance.isInCameraView(target.Transform.Position, condition.RangeX, condition.RangeY, condition.IsCheckIntersect);
        }

        public float getEnemyInstanceHealthRate()
        {
            if (this.EnemyStatus == null) {
                return 0f;
            }
            return this.EnemyStatus.normalizedHealth;
        }

        /// <summary>
        /// Kept until the next setupInstance, which gives them to the enemy instead of the option's.
        /// </summary>
        public void reserveAppearAndThinkStateSet(AIThinkAppearSet appearSet, AIThinkStateSet stateSet)
        {
            this.ReservedAppearSet = appearSet;
            this.ReservedStateSet = stateSet;
            this.IsReserved = true;
        }

        public void requestOrder(EnemyOrder.EnemyOrderWork work)
        {
            app.EnemyOrder order = this.EnemyOrder as app.EnemyOrder;
            if (order != null) {
                order.requestOrder(work);
            }
        }

        /// <summary>
        /// Places the assigned instance (at the resume point when resuming), switches it on recovered
        /// at full health (a resume's backup then restores what its suspend kept) and hands it this
        /// info; setupInstance follows.
        /// </summary>
        public void spawnInstance()
        {
            bool isResume = this.suspendType != SuspendType.None;
            GameObject point = (isResume && this.resumePointObject != null) ? this.resumePointObject : this.spawnPointObject();
            this.EnemyInstance.Transform.Position = point.Transform.Position;
            this.EnemyInstance.Transform.Rotation = point.Transform.Rotation;
            Util.setActive(this.EnemyInstance, true);

            if (this.EnemyOrder != null) {
                this.EnemyOrder.recoveryHealthAll();
                this.EnemyOrder.setSpawnInfo(this, this.option);
            }
            EnemyActionController action = this.EnemyInstance.getComponent<EnemyActionController>();
            if (action != null) {
                // A suspend, or a death played to its end, left the pooled enemy finished-dead.
                action.recoveryAll();
                if (isResume) {
                    action.resume(this.option, (this.resumePointObject != null) ? this.resumePointObject.getComponent<EnemyResumePoint>() : null);
                } else {
                    action.spawn(this, this.option);
                }
            }

            this.IsSpawned = true;
            this.elapsedRequestWaitTimer = 0f;
            this.isCompletedOperation = false;
            this.requestedOperation = EnemyGenerator.Operation.Setup;
        }

        /// <summary>
        /// Restores what a suspend kept, gives the enemy its think (a reserved one first, else the
        /// option's when starting fresh) and ends the spawn.
        /// </summary>
        public void setupInstance()
        {
            if (this.EnemyInstance == null) {
                return;
            }
            bool isRestored = false;
            if (this.hasBackup && this.Backup != null) {
                this.restoreBackup();
                isRestored = true;
            }

            if (this.EnemyOrder != null) {
                if (this.IsReserved) {
                    if (this.ReservedAppearSet != null) {
                        this.EnemyOrder.setThinkAppear(this.ReservedAppearSet, this.ReservedStateSet);
                    } else if (this.ReservedStateSet != null) {
                        this.EnemyOrder.setThinkState(this.ReservedStateSet);
                    }
                } else if (isRestored == false && this.option != null) {
                    if (this.option.isUseAppear) {
                        this.EnemyOrder.setThinkAppear(this.option.thinkAppearSet, this.option.thinkStateSet);
                    } else if (this.option.thinkStateSet != null) {
                        this.EnemyOrder.setThinkState(this.option.thinkStateSet);
                    }
                }
            }
            this.IsReserved = false;
            this.ReservedAppearSet = null;
            this.ReservedStateSet = null;

            this.hasBackup = false;
            this.Backup = null;
            this.suspendType = SuspendType.None;
            this.resumePointObject = null;
            this.requestedOperation = EnemyGenerator.Operation.None;
            this.isCompletedOperation = true;
            this.CompletedSpawnHandler(this);
        }

        /// <summary>
        /// Sends the enemy towards the suspend point (itself when none is set); completedSuspending
        /// finishes once it has arrived and is out of sight.
        /// </summary>
        public void suspendInstance()
        {
            GameObject target = this.EnemyInstance;
            if (this.suspendParameter.SuspendPoint.IsEmpty == false && this.suspendParameter.SuspendPoint.Target != null) {
                target = this.suspendParameter.SuspendPoint.Target;
            }
            EnemyActionController action = this.EnemyInstance.getComponent<EnemyActionController>();
            if (action != null) {
                action.beginSuspend(this.option, target);
            }
            this.requestedOperation = EnemyGenerator.Operation.Suspending;
        }

        public void completedSuspending()
        {
            if (this.EnemyInstance == null) {
                this.requestedOperation = EnemyGenerator.Operation.None;
                return;
            }
            EnemyActionController action = this.EnemyInstance.getComponent<EnemyActionController>();
            if (action != null) {
                if (action.isCompletedSuspend(this.option) == false) {
                    return;
                }
            }
            this.storeBackup();
            this.hasBackup = true;
            if (action != null) {
                action.suspend(this.option);
            }
            Util.setActive(this.EnemyInstance, false);
            this.suspendType = SuspendType.Order;
            this.requestedOperation = EnemyGenerator.Operation.None;
            this.isCompletedOperation = true;
            this.CompletedSuspendHandler(this);
            this.reinquishReference();
        }

        /// <summary>
        /// Marks a spawn info that hangs under this info's enemy for suspending with it.
        /// </summary>
        public void suspendChild(EnemySpawnInfo child)
        {
            if (child == null || child == this) {
                return;
            }
            if (child.EnemyInstance == null || child.IsCompleted) {
                return;
            }
            child.requestedOperation = EnemyGenerator.Operation.Suspend;
        }

        public void killInstance()
        {
            if (this.EnemyInstance != null) {
                Util.setActive(this.EnemyInstance, false);
            }
            this.IsCompleted = true;
            this.hasBackup = false;
            this.Backup = null;
            this.suspendType = SuspendType.None;
            this.requestedOperation = EnemyGenerator.Operation.None;
            this.isCompletedOperation = true;
            this.CompletedKillHandler(this);
            this.reinquishReference();
        }

        /// <summary>
        /// The enemy has played its death to the end; the generator then puts it back in the pool.
        /// </summary>
        public void completedFinishDead()
        {
            this.IsCompleted = true;
            this.CompletedFinishDeadHandler(this);
        }

        /// <summary>
        /// No free instance came in time: the spawn request is dropped.
        /// </summary>
        public void cancelRequest()
        {
            this.requestedOperation = EnemyGenerator.Operation.None;
            this.elapsedRequestWaitTimer = 0f;
            this.TimeoutSpawnHandler(this);
        }

        /// <summary>
        /// Keeps the enemy's save data and the option's, for setupInstance after a resume.
        /// </summary>
        public void storeBackup()
        {
            if (this.EnemyInstance == null) {
                return;
            }
            SaveDataClass backup = new SaveDataClass();
            IEnemySaveTarget target = Util.getInterface<IEnemySaveTarget>(this.EnemyInstance);
            if (target != null) {
                backup.enemySaveData = target.makeSaveInstance();
                target.saveData(backup.enemySaveData);
            }
            if (this.option != null) {
                backup.optionSaveData = this.option.makeOptionSaveInstance();
                this.option.saveData(backup);
            }
            this.Backup = backup;
        }

        /// <summary>
        /// Gives up the instance: it goes back under its pool and is free for other infos.
        /// </summary>
        public void reinquishReference()
        {
            if (this.EnemyInstance != null && SingletonBehavior<EnemyGeneratorManager>.Instance != null) {
                SingletonBehavior<EnemyGeneratorManager>.Instance.returnToDefaultHierarchy(this.EnemyInstance);
            }
            this.EnemyInstance = null;
            this.EnemyInstanceHome = null;
        }

        private void restoreBackup()
        {
            IEnemySaveTarget target = Util.getInterface<IEnemySaveTarget>(this.EnemyInstance);
            if (target != null && this.Backup.enemySaveData != null) {
                target.loadData(this.Backup.enemySaveData);
            }
            if (this.option != null) {
                this.option.loadData(this.Backup);
            }
        }

        /// <summary>
        /// ExternalLocations[externalLocation] when that entry is set, else this object.
        /// </summary>
        private GameObject spawnPointObject()
        {
            if (this.externalLocation >= 0 && this.externalLocation < this.ExternalLocations.Count) {
                GameObjectRef location = this.ExternalLocations[this.externalLocation];
                if (location.IsEmpty == false && location.Target != null) {
                    return location.Target;
                }
            }
            return this.GameObject;
        }
    }
}
