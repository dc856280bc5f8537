/*
 * Weapon sound trigger IDs as uint constants with no logic. Every SND_DF_WP_SE_ field here, and
 * SND_MOT_WP_SE_WHOOSH, recurs with the same number in at least one other weapon class (BREAK is
 * 3437598946 in each), so equal names there send equal numbers. The SND_PHY_ fields are this
 * class's own.
 */
using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_WP0020 : TRIGGER_BASE
	{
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

        /// <summary>Aori 衝突音大</summary>
        public const uint SND_PHY_WP_SE_COLLIDE_L = 3753998649u;

        /// <summary>Aori 衝突音小</summary>
        public const uint SND_PHY_WP_SE_COLLIDE_S = 417252183u;

        /// <summary>エフェクトサウンド用音あり</summary>
        public const uint SND_PHY_WP_SE_SILENCE = 1567657586u;

        /// <summary>Aori ずれ音小</summary>
        public const uint SND_PHY_WP_SE_SLIDE_S = 430624075u;

        /// <summary>金属ヒット</summary>
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

        /// <summary>
        /// Deprecated. Its value differs from SND_PHY_WP_SE_COLLIDE_L (3753998649).
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_WP_COLLIDE_L = 2480143994u;

        /// <summary>
        /// Deprecated. Its value differs from SND_PHY_WP_SE_COLLIDE_S (417252183).
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_WP_COLLIDE_S = 3078067183u;

        /// <summary>
        /// Deprecated. No active large-slide field remains in this class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_WP_SLIDE_L = 2429592278u;

        /// <summary>
        /// Deprecated. Its value differs from SND_PHY_WP_SE_SLIDE_S (430624075).
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_WP_SLIDE_S = 1786600056u;

        /// <summary>
        /// Deprecated even with the SE_ spelling, while its small counterpart SND_PHY_WP_SE_SLIDE_S
        /// stays active.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_WP_SE_SLIDE_L = 2354326646u;
    }

}
