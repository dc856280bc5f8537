/*
 * Plain serialized data for tuning the Em8100 fight, with no behaviour of its own. Anger gains sit
 * in anger0 to anger2 and splash gains in splash0 to splash2, and each of those groups has one
 * shared common block. The battle timings, distances and counts follow, then the common speed and
 * burn rates. Choosing which numbered set applies is left to whatever reads the directive, since
 * nothing here ties the sets together.
 */
using System;
using via;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em8100, one set per game rank band (see EnemyBattleDirectivesHolder).
    /// The anger and splash values come in three sets, 0 to 2, one per anger stage.
    /// </summary>
    [Serializable]
    public class Em8100BattleDirective : EnemyDirective
    {
        /// <summary>
        /// Anger added by each event.
        /// </summary>
        [Serializable]
        public class Anger
        {
            [DataMember] public float Attack;
            [DataMember] public float MissAttack;
            [DataMember] public float DamagedWeak;
            [DataMember] public float DamagedBreakWeak;
            [DataMember] public float DamagedNotWeak;
        }

        /// <summary>
        /// Only one AngerCommon instance exists, so its value is shared by all three anger sets,
        /// unlike the three separate Anger instances.
        /// </summary>
        [Serializable]
        public class AngerCommon
        {
            [DataMember] public float MaxLimit;
        }

        /// <summary>
        /// Splash gauge added by each kind of damage.
        /// </summary>
        [Serializable]
        public class Splash
        {
            [DataMember] public float DamagedWeak;
            [DataMember] public float DamagedNotWeak;
        }

        /// <summary>
        /// As with anger, a single instance holds these three values for every splash set.
        /// </summary>
        [Serializable]
        public class SplashCommon
        {
            [DataMember] public float MaxLimit;
            [DataMember] public float SplashLimit;
            [DataMember] public float SplashTime;
        }

        /// <summary>
        /// Mixes float timings and distances with int counts, so data edits must respect which
        /// fields take whole numbers.
        /// </summary>
        [Serializable]
        public class Battle
        {
            [DataMember] public float Health;
            [DataMember] public float AttackDelay;
            [DataMember] public float TurnDelay;
            [DataMember] public float ComboDelay;
            [DataMember] public float ClimbDelay;
            [DataMember] public float DescendDelay;
            [DataMember] public float ClimbDescendDelay;
            [DataMember] public float MessageDelay;
            [DataMember] public float MessageAppearDelay;
            [DataMember] public float WeakChangeScaleDelay;
            [DataMember] public float WeakScaleMax;
            /// <summary>
            /// Each ComboCount is an int paired with a float AngerRate. The first, second and
            /// tutorial pairs are independent, so each one must be set on its own.
            /// </summary>
            [DataMember] public int ComboCountFirst;
            [DataMember] public float ComboCountFirstAngerRate;
            [DataMember] public int ComboCountSecond;
            [DataMember] public float ComboCountSecondAngerRate;
            [DataMember] public int ComboCountTutorial;
            [DataMember] public float ComboCountTutorialAngerRate;
            [DataMember] public float DistanceShort;
            [DataMember] public float DistanceShortGrab;
            [DataMember] public float DistanceShortStand;
            [DataMember] public float DistanceMid;
            [DataMember] public float DistanceMidBeam;
            [DataMember] public int BurnWeakCount;
            [DataMember] public int TremorsWeakCount;
            [DataMember] public int TutorialEndWeakCount;
        }

        [Serializable]
        public class Common
        {
            [DataMember] public float MotionSpeed;
            [DataMember] public float Burn1PerSec;
            [DataMember] public float Burn2PerSec;
        }

        /// <summary>
        /// Every group is created here, so a new directive never has a null group and all of its
        /// numbers start at zero until serialized data fills them.
        /// </summary>
        [DataMember] public Anger anger0 = new Anger();
        [DataMember] public Anger anger1 = new Anger();
        [DataMember] public Anger anger2 = new Anger();
        [DataMember] public AngerCommon angerCommon = new AngerCommon();
        [DataMember] public Splash splash0 = new Splash();
        [DataMember] public Splash splash1 = new Splash();
        [DataMember] public Splash splash2 = new Splash();
        [DataMember] public SplashCommon splashCommon = new SplashCommon();
        [DataMember] public Battle battle = new Battle();
        [DataMember] public Common common = new Common();
    }
}
