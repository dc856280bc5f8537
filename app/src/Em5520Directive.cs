/*
 * Holds Em5520's tunable battle numbers, grouped by what they govern: movement, attack timing,
 * behaviour while damaged, appearance and suspension. Each group is its own serializable class
 * reached through one data-member field, so each group can be tuned on its own while code reads it
 * through the My fields.
 */
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em5520, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// Each vec2 range is drawn from at random, x as the minimum and y as the maximum.
    /// </summary>
    [Serializable]
    public class Em5520Directive : EnemyDirective
    {
        [Serializable]
        public class MoveParam
        {
            [DataMember] public float DefaultSpeed;
            [DataMember] public float MoveRange;
            [DataMember] public float MoveDesireAdd;
            [DataMember] public float MoveDesireRadius;
            [DataMember] public float MoveDesireSub;
        }

        [Serializable]
        public class AttackParam
        {
            [DataMember] public float AttackTime;
        }

        [Serializable]
        public class DamageWaitParam
        {
            [DataMember] public float DamageDistRange;
            [DataMember] public float DamageMoveSpeedRate;
            [DataMember] public float DamageMoveSpeedRateEnableSec;
        }

        [Serializable]
        public class AppearParam
        {
            [DataMember] public vec2 GatherStartPosDist;
            [DataMember] public vec2 GatherEndPosDist;
            [DataMember] public vec2 MoveTimeRange;
        }

        /// <summary>
        /// Carries its own MoveTimeRange, separate from the one in AppearParam, so the two phases
        /// can be tuned apart.
        /// </summary>
        [Serializable]
        public class SuspendParam
        {
            [DataMember] public vec2 MoveTimeRange;
        }

        /// <summary>
        /// Each group is created at declaration, so a newly constructed directive never holds a
        /// null group and readers need no null checks.
        /// </summary>
        [DataMember] public MoveParam MyMoveParam = new MoveParam();
        [DataMember] public AttackParam MyAttackParam = new AttackParam();
        [DataMember] public DamageWaitParam MyDamageWaitParam = new DamageWaitParam();
        [DataMember] public AppearParam MyAppearParam = new AppearParam();
        [DataMember] public SuspendParam MySuspendParam = new SuspendParam();
    }
}
