/*
 * Per-spawn option components that carry each enemy type's AI think settings, its extra editor
 * settings and, for some types, save data. EnemySpawnInfoOptionBase gives the shared shape: three
 * abstract think properties, saveData and loadData that do nothing, and a factory for an empty
 * OptionSaveData. EnemySpawnInfoOption adds a typed ThinkSet that each concrete option forwards
 * to. Types with state to keep override makeOptionSaveInstance to hand out their own save class,
 * then cast the incoming save data back to it in saveData and loadData.
 */
namespace app
{
    using System.Collections.Generic;
    using via.attribute;
    using via.fsm;
    using app.fsm;

    public abstract class EnemySpawnInfoOptionBase : DoomsBehavior
    {
        public abstract app.AI.AIThinkStateSet thinkStateSet { get; }

        public abstract app.AI.AIThinkAppearSet thinkAppearSet { get; }

        public abstract bool isUseAppear { get; }

        /// <summary>
        /// The default save and load do nothing, so a type without extra state needs no overrides.
        /// </summary>
        public virtual void saveData(EnemyStatus.EnemySaveDataClass savedata) { }
        public virtual void loadData(EnemyStatus.EnemySaveDataClass savedata) { }

        /// <summary>
        /// Subclasses that store state return their own OptionSaveData subclass here. That is the
        /// type their saveData and loadData cast optionSaveData to.
        /// </summary>
        public virtual OptionSaveData makeOptionSaveInstance() { return new OptionSaveData(); }

        public class OptionSaveData
        {

        }
    }

    /// <summary>
    /// As with the resume points, new() lets ThinkSet be built at construction.
    /// </summary>
    public abstract class EnemySpawnInfoOption<T> : EnemySpawnInfoOptionBase where T : EnemyThink, new()
    {
        /// <summary>
        /// ディスクリプター外部参照から設定されるように仕様変更
        /// </summary>
        [DataMember]
        public T ThinkSet = new T();
    }

    /// <summary>
    /// The Em4000 option holds a waypoint name, forced player targeting, limbs lost at spawn, blade
    /// use, destination settings and animation speed rates, each exposed by a lower-case getter. It
    /// also supplies its own save data class.
    /// </summary>
    public class EnemySpawnInfoOptionEm4000 : EnemySpawnInfoOption<Em4000ThinkState>
    {
        [DataMember]
        public string WayPointName = "";

        /// <summary>
        /// DestinationParam is created empty. Its Targets list has no initializer, so it stays null
        /// unless data fills it.
        /// </summary>
        [DataMember]
        public DestinationParameter DestinationParam = new DestinationParameter();

        [DataMember]
        public bool IsForceTargetingToPlayer;

        /// <summary>
        /// Each limb has its own IsStartingLost flag, exposed only through the getters below.
        /// </summary>
        [DataMember]
        public bool IsStartingLostLeftLeg;

        [DataMember]
        public bool IsStartingLostRightLeg;

        [DataMember]
        public bool IsStartingLostLeftArm;

        [DataMember]
        public bool IsStartingLostRightArm;

        [DataMember]
        public bool IsUseBlade;

        /// <summary>
        /// Both speed rates default to 1.0. The option only stores them; they are read through
        /// resumeAnimationSpeedRate and suspendAnimationSpeedRate.
        /// </summary>
        [DataMember]
        [Description("おまけ用")]
        public float ResumeAnimationSpeedRate = 1.0f;

        [DataMember]
        [Description("おまけ用")]
        public float SuspendAnimationSpeedRate = 1.0f;

        /// <summary>
        /// These three overrides are the same in every option here: they read StateSet, AppearSet
        /// and IsAppear from ThinkSet.
        /// </summary>
        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public override OptionSaveData makeOptionSaveInstance()
        {
            return new OptionSaveDataClassEm4000();
        }

        /// <summary>
        /// Returns quietly at the first mismatch: savedata is not a SaveDataClass, it has no option
        /// save data, or the option save data is of another type. On a match, it only clears the
        /// test flag.
        /// </summary>
        public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
        {
            EnemySpawnInfo.SaveDataClass enemySpawnInfoSaveData = savedata as EnemySpawnInfo.SaveDataClass;
            if (enemySpawnInfoSaveData == null)
            {
                return;
            }
            if (enemySpawnInfoSaveData.optionSaveData == null)
            {
                return;
            }
            OptionSaveDataClassEm4000 optionSaveData = enemySpawnInfoSaveData.optionSaveData as OptionSaveDataClassEm4000;
            if (optionSaveData == null)
            {
                return;
            }
            optionSaveData.test = false;
        }

        /// <summary>
        /// Em4000's save data carries a single flag, and saveData only ever writes false to it.
        /// </summary>
        public class OptionSaveDataClassEm4000 : OptionSaveData
        {
            public bool test = false;
        }

        /// <summary>
        /// Groups the destination settings: target references, an invincibility flag and an arrival
        /// value of Em4000ActionController.DestinationType. Each has a read-only getter.
        /// </summary>
        [System.Serializable]
        public class DestinationParameter
        {
            [DataMember]
            public List<via.GameObjectRef> Targets;

            [DataMember]
            public bool IsInvinsible;

            [DataMember]
            public Em4000ActionController.DestinationType ArrivedAtTarget;

            public List<via.GameObjectRef> targets { get { return this.Targets; } }
            public bool isInvinsible { get { return this.IsInvinsible; } }
            public Em4000ActionController.DestinationType arrivedAtTarget { get { return this.ArrivedAtTarget; } }
        }

        public bool isForceTargetingToPlayer { get { return this.IsForceTargetingToPlayer; } }

        public bool isStartingLostLeftLeg { get { return this.IsStartingLostLeftLeg; } }

        public bool isStartingLostRightLeg { get { return this.IsStartingLostRightLeg; } }

        public bool isStartingLostLeftArm { get { return this.IsStartingLostLeftArm; } }

        public bool isStartingLostRightArm { get { return this.IsStartingLostRightArm; } }

        public string wayPointName { get { return this.WayPointName; } }

        public bool isUseBlade { get { return this.IsUseBlade; } }

        public DestinationParameter destinationParameter { get { return DestinationParam; } }
        public float resumeAnimationSpeedRate { get { return this.ResumeAnimationSpeedRate; } }
        public float suspendAnimationSpeedRate { get { return this.SuspendAnimationSpeedRate; } }
    }

    /// <summary>
    /// The Em4100 option has a waypoint and targeting like Em4000, plus movement and anger flags.
    /// It keeps the base saving, which does nothing.
    /// </summary>
    public class EnemySpawnInfoOptionEm4100 : EnemySpawnInfoOption<Em4100ThinkState>
    {
        [DataMember]
        public string WayPointName = "";

        /// <summary>
        /// IsForceSolo is the only flag in this class that defaults to true.
        /// </summary>
        [DataMember]
        [Description("常に直線移動")]
        public bool IsForceSolo = true;

        [DataMember]
        public bool IsForceTargetingToPlayer;

        /// <summary>
        /// Unlike the other flags, IsForceAnger and IsForceAround have no getter, so callers read
        /// the public fields directly.
        /// </summary>
        [DataMember]
        [Description("出現時に既に怒り状態")]
        public bool IsForceAnger;

        [DataMember]
        [Description("常にアラウンド移動")]
        public bool IsForceAround;

        [DataMember]
        [Description("おまけ用")]
        public float ResumeAnimationSpeedRate = 1.0f;

        [DataMember]
        [Description("おまけ用")]
        public float SuspendAnimationSpeedRate = 1.0f;

        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public bool isForceTargetingToPlayer { get { return this.IsForceTargetingToPlayer; } }

        public string wayPointName { get { return this.WayPointName; } }
        public float resumeAnimationSpeedRate { get { return this.ResumeAnimationSpeedRate; } }
        public float suspendAnimationSpeedRate { get { return this.SuspendAnimationSpeedRate; } }
    }

    /// <summary>
    /// Has the same fields as the Em4000 option minus the blade flag and destination settings, and
    /// keeps the base saving, which does nothing.
    /// </summary>
    public class EnemySpawnInfoOptionEm4200 : EnemySpawnInfoOption<Em4200ThinkState>
    {
        [DataMember]
        public string WayPointName = "";

        [DataMember]
        public bool IsForceTargetingToPlayer;

        [DataMember]
        public bool IsStartingLostLeftLeg;

        [DataMember]
        public bool IsStartingLostRightLeg;

        [DataMember]
        public bool IsStartingLostLeftArm;

        [DataMember]
        public bool IsStartingLostRightArm;

        [DataMember]
        [Description("おまけ用")]
        public float ResumeAnimationSpeedRate = 1.0f;

        [DataMember]
        [Description("おまけ用")]
        public float SuspendAnimationSpeedRate = 1.0f;

        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public bool isForceTargetingToPlayer { get { return this.IsForceTargetingToPlayer; } }

        public bool isStartingLostLeftLeg { get { return this.IsStartingLostLeftLeg; } }

        public bool isStartingLostRightLeg { get { return this.IsStartingLostRightLeg; } }

        public bool isStartingLostLeftArm { get { return this.IsStartingLostLeftArm; } }

        public bool isStartingLostRightArm { get { return this.IsStartingLostRightArm; } }

        public string wayPointName { get { return this.WayPointName; } }
        public float resumeAnimationSpeedRate { get { return this.ResumeAnimationSpeedRate; } }
        public float suspendAnimationSpeedRate { get { return this.SuspendAnimationSpeedRate; } }
    }

    /// <summary>
    /// Besides the think properties, this option exposes isUseMother and useType as read-only views
    /// of private data fields.
    /// </summary>
    public class EnemySpawnInfoOptionEm5400 : EnemySpawnInfoOption<Em5400ThinkState>, IEm3100UseSpawnEnemy
    {
        [DataMember]
        private bool IsUseMother;

        [DataMember]
        private Em3100SpawnManager.UseType UseType;

        /// <summary>
        /// CurrentMode has no DataMember attribute, so it is runtime state only. It starts as Fly,
        /// can be changed through currentMode, and this class does not save it.
        /// </summary>
        private Em5400Think.Mode CurrentMode = Em5400Think.Mode.Fly;

        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public Em5400Think.Mode currentMode { get { return this.CurrentMode; } set { this.CurrentMode = value; } }

        public bool isUseMother { get { return this.IsUseMother; } }
        public Em3100SpawnManager.UseType useType { get { return this.UseType; } }
    }

    public class EnemySpawnInfoOptionEm5510 : EnemySpawnInfoOption<Em5510ThinkState>
    {
        /// <summary>
        /// The two aliases and the two override flags are public but carry no DataMember attribute,
        /// unlike the settings in the other options.
        /// </summary>
        public string Em5520OverrideDirectiveHolderAlias = "";
        public string Em5400OverrideDirectiveHolderAlias = "";

        /// <summary>
        /// BreakState is runtime state that survives saving: saveData copies it into
        /// Em5510OptionSaveData, and loadData copies it back.
        /// </summary>
        private Em5510Think.BreakState BreakState;
        public bool IsEm5520Override;
        public bool IsEm5400Override;
        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public Em5510Think.BreakState breakState { get { return this.BreakState; } set { this.BreakState = value; } }
        public override OptionSaveData makeOptionSaveInstance()
        {
            return new Em5510OptionSaveData();
        }

        public override void saveData(EnemyStatus.EnemySaveDataClass savedata)
        {
            EnemySpawnInfo.SaveDataClass enemySpawnInfoSaveData = savedata as EnemySpawnInfo.SaveDataClass;
            if (enemySpawnInfoSaveData == null)
            {
                return;
            }
            if (enemySpawnInfoSaveData.optionSaveData == null)
            {
                return;
            }
            // optionSaveData is expected to be the Em5510OptionSaveData made by
            // makeOptionSaveInstance, the only type here that holds BreakState.
            Em5510OptionSaveData optionSaveData = enemySpawnInfoSaveData.optionSaveData as Em5510OptionSaveData;
            optionSaveData.BreakState = this.breakState;
        }

        public override void loadData(EnemyStatus.EnemySaveDataClass savedata)
        {
            EnemySpawnInfo.SaveDataClass enemySpawnInfoSaveData = savedata as EnemySpawnInfo.SaveDataClass;
            if (enemySpawnInfoSaveData == null)
            {
                return;
            }
            if (enemySpawnInfoSaveData.optionSaveData == null)
            {
                return;
            }
            Em5510OptionSaveData optionSaveData = enemySpawnInfoSaveData.optionSaveData as Em5510OptionSaveData;
            // Restores the break state written by saveData, so a reloaded enemy resumes in the
            // same break state.
            this.breakState = optionSaveData.BreakState;
        }

        public class Em5510OptionSaveData : OptionSaveData
        {
            public Em5510Think.BreakState BreakState;
        }
    }

    /// <summary>
    /// Em5520 and Em5570 carry only the think properties plus the same isUseMother and useType data
    /// as Em5400, without its runtime mode.
    /// </summary>
    public class EnemySpawnInfoOptionEm5520 : EnemySpawnInfoOption<Em5520ThinkState>, IEm3100UseSpawnEnemy
    {
        [DataMember]
        private bool IsUseMother;

        [DataMember]
        private Em3100SpawnManager.UseType UseType;

        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public bool isUseMother { get { return this.IsUseMother; } }
        public Em3100SpawnManager.UseType useType { get { return this.UseType; } }
    }

    public class EnemySpawnInfoOptionEm5570 : EnemySpawnInfoOption<Em5570ThinkState>, IEm3100UseSpawnEnemy
    {
        [DataMember]
        private bool IsUseMother;

        [DataMember]
        private Em3100SpawnManager.UseType UseType;

        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }

        public bool isUseMother { get { return this.IsUseMother; } }
        public Em3100SpawnManager.UseType useType { get { return this.UseType; } }
    }
}
