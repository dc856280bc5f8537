/*
 * Holds Em4000 battle tuning as plain serialized data with no behavior. Each nested class gathers
 * the values for one action or concern, and the directive owns one instance of each through a data
 * member field. Values flow only one way, from loaded data into these fields, and the code here
 * neither checks nor clamps them. A member that the data leaves unset keeps its C# default: floats
 * and both vec2 parts read 0, the int reads 0 and bools read false. Because every field is a data
 * member, renaming or retyping one changes how stored data maps onto it.
 */
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em4000, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// Every group is created here, so a think can read it even where the data leaves it unset.
    /// </summary>
    [Serializable]
    public class Em4000BattleDirective : EnemyDirective
    {
        /// <summary>
        /// Holds values that are shared across actions rather than owned by one. Each vec2 here
        /// carries a pair of floats, and nothing in this class orders or checks the two parts.
        /// </summary>
        [Serializable]
        public class Basic
        {
            /// <summary>
            /// appearCancelRange, landingCancelRange and resumeCancelRange are three independent
            /// floats; none of them is derived from another.
            /// </summary>
            [DataMember] public float appearCancelRange;
            [DataMember] public float bladeForceAnimationSpeedRate;
            [DataMember] public float coverHeadTime;
            [DataMember] public vec2 crawlIntervalTime;
            [DataMember] public vec2 crawlMoveTime;
            [DataMember] public float dharmaLimitTime;
            [DataMember] public float landingCancelRange;
            [DataMember] public vec2 loverBandRangeCrawlForRootTranslate;
            [DataMember] public vec2 loverBandRangeForRootTranslate;
            [DataMember] public float resumeCancelRange;
            [DataMember] public float returnAttackRightTimeLimit;
        }

        /// <summary>
        /// BiteCrawl, Mouth, SlashPursuit, SlashTry and StrikeUpper declare the same nine members,
        /// and Mouth adds isValidGuardDevise. They are separate classes with no shared base, so a
        /// member added to this shape must be added to each of them.
        /// </summary>
        [Serializable]
        public class BiteCrawl
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// Carries counter values in place of the angle, homing speed and interval that the attack
        /// groups use, but keeps their isUse, isUseCancelSequence and rangeOverIn members.
        /// </summary>
        [Serializable]
        public class CancelAttack
        {
            [DataMember] public float counterHomingRate;
            [DataMember] public float counterHomingRateToBack;
            [DataMember] public float counterStunLimit;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// ChanceCounter and Notice have the same two members but are separate types.
        /// </summary>
        [Serializable]
        public class ChanceCounter
        {
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        /// <summary>
        /// Dodge and Threat use plain range and height pairs plus farPlayerRange and frontAngle,
        /// where the attack groups use rangeOverIn and heightLowHigh.
        /// </summary>
        [Serializable]
        public class Dodge
        {
            [DataMember] public float aimingTime;
            [DataMember] public float farPlayerRange;
            [DataMember] public float frontAngle;
            [DataMember] public vec2 height;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isCancelWithEnd;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 range;
        }

        /// <summary>
        /// This is the smallest attack group: it has only the on flag and the two vec2 pairs, with
        /// no homing speed, interval or cancel-sequence flag.
        /// </summary>
        [Serializable]
        public class ExtraBiteTry
        {
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public bool isUse;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// Like Basic, Movement, ChanceCounter, Notice and GuardDevise, this group has no isUse
        /// member.
        /// </summary>
        [Serializable]
        public class Grapple
        {
            [DataMember] public float intervalLoopMountGrapple;
            [DataMember] public float timeLimitMountGrapple;
        }

        [Serializable]
        public class GuardDevise
        {
            [DataMember] public float backCancelDistance;
            [DataMember] public float backCancelToStrikeAngle;
            [DataMember] public float backCancelToStrikeHomingSpeed;
            [DataMember] public float backstepHomingSpeed;
            [DataMember] public bool isUseCancelSequence;
        }

        /// <summary>
        /// Extends the shared attack shape with limitRange, mountRange and stayTime. NearBiteTry
        /// also has stayTime but drops angle and canFromBack.
        /// </summary>
        [Serializable]
        public class MiddleBiteTry
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public vec2 limitRange;
            [DataMember] public float mountRange;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
            [DataMember] public float stayTime;
        }

        [Serializable]
        public class Mouth
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// Mixes timers, a speed rate and distances in one group. destinationThreshold, the
        /// interval times and the naviCircle values are single floats, while range, cancelMoveRange
        /// and walkToIdle are vec2 pairs.
        /// </summary>
        [Serializable]
        public class Movement
        {
            [DataMember] public float animationSpeedRate;
            [DataMember] public bool canDamageCancelMove;
            [DataMember] public float cancelMoveHomingSpeed;
            [DataMember] public vec2 cancelMoveRange;
            [DataMember] public float destinationThreshold;
            [DataMember] public float idleIntervalTime;
            [DataMember] public float naviCircleValueForCrawl;
            [DataMember] public float naviCircleValueForStand;
            [DataMember] public vec2 range;
            [DataMember] public float switchIntervalTime;
            [DataMember] public vec2 walkToIdle;
        }

        [Serializable]
        public class NearBiteTry
        {
            [DataMember] public float attackIntervalTime;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
            [DataMember] public float stayTime;
        }

        [Serializable]
        public class Notice
        {
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
        }

        [Serializable]
        public class SlashPursuit
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
        }

        [Serializable]
        public class SlashTry
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// This is the widest group: the shared attack shape plus backstep, canFromBackWithNotice,
        /// farPlayerRange, isUseCrawlCombo, isValidGuardDevise and the int countOfMaxCombo.
        /// </summary>
        [Serializable]
        public class Strike
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public float backstep;
            [DataMember] public bool canFromBack;
            [DataMember] public bool canFromBackWithNotice;
            /// <summary>
            /// This is the only integer in the directive; it reads 0 when unset and is not bounded
            /// here.
            /// </summary>
            [DataMember] public int countOfMaxCombo;
            [DataMember] public float farPlayerRange;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public bool isUseCrawlCombo;
            [DataMember] public bool isValidGuardDevise;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
        }

        [Serializable]
        public class StrikeUpper
        {
            [DataMember] public float angle;
            [DataMember] public float attackIntervalTime;
            [DataMember] public bool canFromBack;
            [DataMember] public vec2 heightLowHigh;
            [DataMember] public float homingSpeed;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public float nearPlayerRange;
            [DataMember] public vec2 rangeOverIn;
        }

        /// <summary>
        /// Threat repeats the targeting members of Dodge but drops homingSpeed, aimingTime,
        /// nearPlayerRange and isCancelWithEnd.
        /// </summary>
        [Serializable]
        public class Threat
        {
            [DataMember] public float farPlayerRange;
            [DataMember] public float frontAngle;
            [DataMember] public vec2 height;
            [DataMember] public bool isUse;
            [DataMember] public bool isUseCancelSequence;
            [DataMember] public vec2 range;
        }

        /// <summary>
        /// Each new directive builds its own eighteen group objects, so editing a group on one
        /// directive does not touch another directive built the same way.
        /// </summary>
        [DataMember] public Basic basic = new Basic();
        [DataMember] public BiteCrawl biteCrawl = new BiteCrawl();
        [DataMember] public CancelAttack cancelAttack = new CancelAttack();
        [DataMember] public ChanceCounter chanceCounter = new ChanceCounter();
        [DataMember] public Dodge dodge = new Dodge();
        [DataMember] public ExtraBiteTry extraBiteTry = new ExtraBiteTry();
        [DataMember] public Grapple grapple = new Grapple();
        [DataMember] public GuardDevise guardDevise = new GuardDevise();
        [DataMember] public MiddleBiteTry middleBiteTry = new MiddleBiteTry();
        [DataMember] public Mouth mouth = new Mouth();
        [DataMember] public Movement movement = new Movement();
        [DataMember] public NearBiteTry nearBiteTry = new NearBiteTry();
        [DataMember] public Notice notice = new Notice();
        [DataMember] public SlashPursuit slashPursuit = new SlashPursuit();
        [DataMember] public SlashTry slashTry = new SlashTry();
        [DataMember] public Strike strike = new Strike();
        [DataMember] public StrikeUpper strikeUpper = new StrikeUpper();
        [DataMember] public Threat threat = new Threat();
    }
}
