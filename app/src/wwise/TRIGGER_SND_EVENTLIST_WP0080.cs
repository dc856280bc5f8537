/*
 * Weapon trigger IDs as uint constants. Each non-test entry reuses the number of the matching
 * field in WP0020, which lists all seven.
 */
using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_WP0080 : TRIGGER_BASE
	{
        /// <summary>破壊音</summary>
        public const uint SND_DF_WP_SE_BREAK = 3437598946u;

        /// <summary>落とす音</summary>
        public const uint SND_DF_WP_SE_DROP = 2582611743u;

        /// <summary>装着音</summary>
        public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

        /// <summary>ガード時SE</summary>
        public const uint SND_DF_WP_SE_GUARD = 1453860723u;

        /// <summary>ヒット音</summary>
        public const uint SND_DF_WP_SE_HIT = 1138728782u;

        /// <summary>拾う音</summary>
        public const uint SND_DF_WP_SE_PICKUP = 326967473u;

        /// <summary>大振りSE</summary>
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;

        /// <summary>
        /// Deprecated. It has the same 2701046043 as TEST_TRIG in WP0040 and in the interact class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }

}
