using System;
using via.attribute;

namespace app
{
    /// <summary>
    /// Battle parameters of Em5510, the bug nest, one set per game rank band (see
    /// EnemyBattleDirectivesHolder): when it spawns Em5400 and Em5520 and when its shell breaks.
    /// </summary>
    [Serializable]
    public class Em5510UserData : EnemyDirective
    {
        /// <summary>
        /// Passive mode: every GenerateDamage of damage taken spawns, while fewer than SpawnNum
        /// spawned Em5520 are in use.
        /// </summary>
        [Serializable]
        public class PassiveParam
        {
            [DataMember] public float GenerateDamage;
            [DataMember] public int SpawnNum;
        }

        /// <summary>
        /// Active mode: a spawn every IntervalTime seconds, Em5400 or Em5520 by weight, and a
        /// WaitTime pause once WaitChangeGenerateNum have been spawned.
        /// </summary>
        [Serializable]
        public class GenerateParam
        {
            [DataMember] public float IntervalTime;
            [DataMember] public float Em5400GenerateRate;
            [DataMember] public float Em5520GenerateRate;
            [DataMember] public int WaitChangeGenerateNum;
            [DataMember] public float WaitTime;
        }

        /// <summary>
        /// Normalized health below which the shell breaks the first and the second time.
        /// </summary>
        [Serializable]
        public class BreakParam
        {
            [DataMember] public float FirstBreakHealthRate;
            [DataMember] public float SecondBreakHealthRate;
        }

        [DataMember] public PassiveParam MyPassiveParam = new PassiveParam();
        [DataMember] public GenerateParam MyGenerateParam = new GenerateParam();
        [DataMember] public BreakParam MyBreakParam = new BreakParam();
    }
}
