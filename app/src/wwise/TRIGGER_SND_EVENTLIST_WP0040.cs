/*
 * Weapon sound trigger IDs as uint constants. Apart from the Obsolete test field, every entry
 * shares its number with a same-named field in another weapon class. PULL matches WP0070, the
 * WALL_HIT_END and CUTTING_END entries match WP0060, and the rest match WP0020 or WP0030.
 */
using System;
namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_WP0040 : TRIGGER_BASE
	{
        /// <summary>グラップル引き寄せ時音</summary>
        public const uint SND_DF_WP_MTR_PULL = 120400355u;

        /// <summary>金属ヒット</summary>
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

        /// <summary>金属ヒットINTERVAL調整用</summary>
        public const uint SND_DF_WP_MTR_WALL_HIT_END = 1632895245u;

        /// <summary>破壊音</summary>
        public const uint SND_DF_WP_SE_BREAK = 3437598946u;

        /// <summary>落とす音</summary>
        public const uint SND_DF_WP_SE_DROP = 2582611743u;

        /// <summary>装着音</summary>
        public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

        /// <summary>ガード時SE</summary>
        public const uint SND_DF_WP_SE_GUARD = 1453860723u;

        /// <summary>ガード終了SE</summary>
        public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

        /// <summary>ガード開始SE</summary>
        public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

        /// <summary>ヒット音</summary>
        public const uint SND_DF_WP_SE_HIT = 1138728782u;

        /// <summary>拾う音</summary>
        public const uint SND_DF_WP_SE_PICKUP = 326967473u;

        /// <summary>大振りSE</summary>
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

        /// <summary>振り音</summary>
        public const uint SND_DF_WP_SE_CUTTING = 1824153269u;

        /// <summary>振り動作毎の区切りSE</summary>
        public const uint SND_DF_WP_SE_CUTTING_END = 1200121026u;

        /// <summary>
        /// Deprecated. 2701046043 also appears as a deprecated TEST_TRIG in the interact and WP0080
        /// classes.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }

}
