/*
 * Per-placement data for enemy reappearance: shared editor flags for how the enemy comes back, and
 * the AI think settings it uses. EnemyResumePoint exposes the think data through abstract
 * properties. EnemyResumePointBase holds a ThinkSet of the enemy's think type, and the concrete
 * resume points answer each property by reading that ThinkSet.
 */
namespace app
{
    using via.attribute;
    using via.fsm;
    using app.fsm;

    public abstract class EnemyResumePoint : DoomsBehavior
    {
        public abstract app.AI.AIThinkStateSet thinkStateSet { get; }

        public abstract app.AI.AIThinkAppearSet thinkAppearSet { get; }

        public abstract bool isUseAppear { get; }

        [DataMember]
        [Description("再出現時にコリジョン無効で開始する")]
        private bool IsInvalidateCollisionAtStart = false;

        public bool isInvalidateCollisionAtStart { get { return this.IsInvalidateCollisionAtStart; } }

        [DataMember]
        [Description("TRUE:死角時には使わない")]
        private bool IsNoUseForDeadCorner = false;
        public bool isNotUseForDeadCorner { get { return this.IsNoUseForDeadCorner; } }

        [DataMember]
        [Description("TRUE:プレイヤーを見つけた状態で再出現")]
        private bool IsFoundPlayerAtReAppearance = false;
        public bool isFoundPlayerAtReAppearance { get { return this.IsFoundPlayerAtReAppearance; } }

        /// <summary>
        /// Stored with 3.0 as the default and exposed read-only through distanceToPlayer. This
        /// class never compares it against anything itself.
        /// </summary>
        [DataMember]
        [Description("選定に無効なプレイヤーとの距離")]
        private float DistanceToPlayer = 3.0f;
        public float distanceToPlayer { get { return this.DistanceToPlayer; } }
    }

    /// <summary>
    /// The new() constraint lets the field initializer build a default ThinkSet, so ThinkSet is
    /// non-null when the component is constructed and the subclass properties have an object to
    /// read.
    /// </summary>
    public abstract class EnemyResumePointBase<T> : EnemyResumePoint where T : EnemyThink, new()
    {
        /// <summary>
        /// ディスクリプター外部参照から設定されるように仕様変更
        /// </summary>
        [DataMember]
        public T ThinkSet = new T();
    }

    /// <summary>
    /// Each resume point forwards its three properties straight to the matching ThinkSet fields of
    /// its think type.
    /// </summary>
    public class Em4000ResumePoint : EnemyResumePointBase<Em4000ThinkState>
    {
        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }
    }

    public class Em4100ResumePoint : EnemyResumePointBase<Em4100ThinkState>
    {
        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }
    }

    public class Em4200ResumePoint : EnemyResumePointBase<Em4200ThinkState>
    {
        public override AI.AIThinkStateSet thinkStateSet { get { return this.ThinkSet.StateSet; } }
        public override AI.AIThinkAppearSet thinkAppearSet { get { return this.ThinkSet.AppearSet; } }
        public override bool isUseAppear { get { return this.ThinkSet.IsAppear; } }
    }
}
