/*
 * Holds Em4100 battle tuning as serialized data with no logic, laid out like the Em4000 directive
 * but with its own set of groups. Each nested class bundles the values of one action or concern,
 * and the directive keeps one instance of each in a data member field. Nested types that share
 * names with Em4000's, such as Basic, Dodge or Threat, are distinct types with different members,
 * so values cannot be copied across by type. Unset members keep their C# defaults: 0 for numbers
 * and false for flags.
 */
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em4100, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// Every group is created here, so a think can read it even where the data leaves it unset.
    /// </summary>
    [Serializable]
    public class Em4100BattleDirective : EnemyDirective
    {
        /// <summary>
        /// Anger, ChanceCounter, Notice and Threat each hold only isUseCancelSequence and
        /// nearPlayerRange, as four separate types.
        /// </summary>
        [Serializable]
        public class Anger
        {
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// Has no isUse member, so it carries no on flag of its own, only speeds, a range and the
        /// cancel-sequence flag.
        /// </summary>
        [Serializable]
        public class AroundFlewover
        {
            [DataMember] public float animationSpeedRate;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// Backstep and GuardDevise share homingSpeed, idleRange, isUseCancelSequence and
        /// isUseIdle; GuardDevise swaps nearPlayerRange for backCancelDistance.
        /// </summary>
        [Serializable]
        public class Backstep
        {
            [DataMember] public float homingSpeed;
            [DataMember] public float idleRange;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isUseIdle;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// Unlike the Em4000 Basic, this one has no crawl values and only one vec2,
        /// loverBandRangeForRootTranslate. Its anger members are two ranges and two times.
        /// </summary>
        [Serializable]
        public class Basic
        {
            [DataMember] public float angerRange;
            [DataMember] public float fastStandupRange;
            [DataMember] public float forceAngerRange;
            [DataMember] public vec2 loverBandRangeForRootTranslate;
            [DataMember] public float needAngerAimTime;
            [DataMember] public float needAngerTime;
            [DataMember] public float resumeCancelRange;
            [DataMember] public float returnAttackRightTimeLimit;
        }

        [Serializable]
        public class ChanceCounter
        {
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// Unlike the Em4000 Dodge, this Dodge has no range, height or isUse members; it keeps
        /// aimingTime and adds animationSpeedRate.
        /// </summary>
        [Serializable]
        public class Dodge
        {
            [DataMember] public float aimingTime;
            [DataMember] public float animationSpeedRate;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        [Serializable]
        public class GuardDevise
        {
            [DataMember] public float backCancelDistance;
            [DataMember] public float homingSpeed;
            [DataMember] public float idleRange;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isUseIdle;
        }

        /// <summary>
        /// Has only three members, against eleven in the Em4000 Movement.
        /// </summary>
        [Serializable]
        public class Movement
        {
            [DataMember] public float animationSpeedRate;
            [DataMember] public vec2 cancelMoveRange;
            [DataMember] public float homingSpeed;
        }

        [Serializable]
        public class Notice
        {
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// StrikeBackblow, StrikeScratch and WallAttack are the only groups with priorityWeight.
        /// Nothing here normalizes the three weights or requires them to add up to a total.
        /// </summary>
        [Serializable]
        public class StrikeBackblow
        {
            [DataMember] public float angle;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public float priorityWeight;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// StrikeDash, StrikeJump and StrikeLongJump have identical members but stay separate
        /// types, so a new member must be added to all three.
        /// </summary>
        [Serializable]
        public class StrikeDash
        {
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public float nearPlayerRange;
        }

        [Serializable]
        public class StrikeJump
        {
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public float nearPlayerRange;
        }

        [Serializable]
        public class StrikeLongJump
        {
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// This is the widest group here, with the only canFromBackWithNotice and an
        /// animationSpeedRate next to the usual attack members.
        /// </summary>
        [Serializable]
        public class StrikeScratch
        {
            [DataMember] public float angle;
            [DataMember] public float animationSpeedRate;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public bool canFromBackWithNotice;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public float nearPlayerRange;
            [DataMember] public float priorityWeight;
            [DataMember] public vec2 rangeOverIn;
        }

        [Serializable]
        public class Threat
        {
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        [Serializable]
        public class WallAttack
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            /// <summary>
            /// This is the only integer here; it reads 0 when the data leaves it unset.
            /// </summary>
            [DataMember] public int frameLength;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public float priorityWeight;
            [DataMember] public vec2 rangeOverIn;
            /// <summary>
            /// wallToGroundRange and wallToWallRange are vec2 pairs next to rangeOverIn, which
            /// gives WallAttack three range pairs.
            /// </summary>
            [DataMember] public vec2 wallToGroundRange;
            [DataMember] public vec2 wallToWallRange;
        }

        /// <summary>
        /// Sixteen groups, each built fresh for every directive instance.
        /// </summary>
        [DataMember] public Anger anger = new Anger();
        [DataMember] public AroundFlewover aroundFlewover = new AroundFlewover();
        [DataMember] public Backstep backstep = new Backstep();
        [DataMember] public Basic basic = new Basic();
        [DataMember] public ChanceCounter chanceCounter = new ChanceCounter();
        [DataMember] public Dodge dodge = new Dodge();
        [DataMember] public GuardDevise guardDevise = new GuardDevise();
        [DataMember] public Movement movement = new Movement();
        [DataMember] public Notice notice = new Notice();
        [DataMember] public StrikeBackblow strikeBackblow = new StrikeBackblow();
        [DataMember] public StrikeDash strikeDash = new StrikeDash();
        [DataMember] public StrikeJump strikeJump = new StrikeJump();
        [DataMember] public StrikeLongJump strikeLongJump = new StrikeLongJump();
        [DataMember] public StrikeScratch strikeScratch = new StrikeScratch();
        [DataMember] public Threat threat = new Threat();
        [DataMember] public WallAttack wallAttack = new WallAttack();
    }
}
