/*
 * Holds tuning values for an AI enemy: minimum and maximum second ranges for the first and later
 * spawn intervals, forced spawn and two despawn timers, plus a sleep flag, a height-ignore flag
 * for the visibility check, and two dynamic data sets.
 */
using System.Collections.Generic;
using via;
using via.attribute;

namespace app.AI
{
    public class MansionAIEnemyParameter
    {
        /// <summary>
        /// Each timing comes as a Min/Max pair in seconds; both despawn pairs default to equal
        /// bounds, so they start out as a fixed 10 seconds.
        /// </summary>
        [DescriptionAttribute("初回の出現間隔(最小)")]
        public float MinStartSpawnSec = 15.0f;
        [DescriptionAttribute("初回の出現間隔(最大)")]
        public float MaxStartSpawnSec = 25.0f;

        [DescriptionAttribute("2回目以降の出現間隔(最小)")]
        public float MinSpawnSec = 10.0f;
        [DescriptionAttribute("2回目以降の出現間隔(最大)")]
        public float MaxSpawnSec = 20.0f;

        [DescriptionAttribute("強制出現間隔(最小)")]
        public float MinForceSpawnSec = 30.0f;
        [DescriptionAttribute("強制出現間隔(最大)")]
        public float MaxForceSpawnSec = 60.0f;

        [DescriptionAttribute("見失って消えるまでの時間(最小)")]
        public float MinDespawnSec = 10.0f;
        [DescriptionAttribute("見失って消えるまでの時間(最大)")]
        public float MaxDespawnSec = 10.0f;

        [DescriptionAttribute("未発見セットから消えるまでの時間(最小)")]
        public float MinUndiscoveryDespawnSec = 10.0f;
        [DescriptionAttribute("未発見セットから消えるまでの時間(最大)")]
        public float MaxUndiscoveryDespawnSec = 10.0f;

        [DescriptionAttribute("条件不成立時に近いときにスリープする")]
        public bool DissatisfySleep = false;

        [DescriptionAttribute("条件不成立時に近いときにスリープする時間")]
        public float DissatisfySleepSec = 3.0f;

        [DescriptionAttribute("可視判定条件の高さを無視する")]
        public bool IsIgnoreVisibleRangeY = false;

        [DescriptionAttribute("可変データ")]
        public MansionAIEnemyDynamicData DynamicData;

        [DescriptionAttribute("音検知による可変データ")]
        public MansionAIEnemyDynamicDataForSndDetect DynamicDataForSndDetect;
    }

    public class MansionAIEnemyDynamicData : UserData
    {
        [DynamicDisplayName("Name")]
        public class Param
        {
            [DescriptionAttribute("名前")]
            public string Name = "";

            [DescriptionAttribute("次のセット時の出現間隔の値に掛ける割合")]
            public float SpawnSecRate = 1.0f;
        }

        /// <summary>
        /// Starts as an empty list rather than null; each entry's SpawnSecRate defaults to 1.0,
        /// which leaves a spawn interval unchanged when multiplied by it.
        /// </summary>
        public List<Param> Params = new List<Param>();
    }
}
