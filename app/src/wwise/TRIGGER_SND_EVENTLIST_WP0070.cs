namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_WP0070 : TRIGGER_BASE
	{
        /// <summary>モード切替大 エリアSM用</summary>
        public const uint WP0070_AORI_1 = 1745784670u;

        /// <summary>モード切替大アクションSE</summary>
        public const uint SND_MOT_WP0070_SE_AORI_1 = 1471029431u;

        /// <summary>モード切替小 武器SM用</summary>
        public const uint WP0070_AORI_2 = 2740195744u;

        /// <summary>ボタン切替小アクションSE</summary>
        public const uint SND_MOT_WP0070_SE_AORI_2 = 1908685073u;

        /// <summary>振り音</summary>
        public const uint SND_DF_WP0070_SE_CUTTING = 3260858302u;

        /// <summary>振動作区切りボタン(大振り以外)手元ボタン（大振り）</summary>
        public const uint SND_DF_WP0070_SE_CUTTING_END = 1081617006u;

        /// <summary>ガード成功SE</summary>
        public const uint SND_DF_WP0070_SE_IDLE_END = 666944101u;

        /// <summary>グラップル引き寄せ時音</summary>
        public const uint SND_DF_WP_MTR_PULL = 120400355u;

        /// <summary>ブレード：金属ヒット</summary>
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

        /// <summary>破壊音</summary>
        public const uint SND_DF_WP_SE_BREAK = 3437598946u;

        /// <summary>接触音</summary>
        public const uint SND_DF_WP_SE_COLLISION = 1174756273u;

        /// <summary>ガード終了後SE</summary>
        public const uint SND_DF_WP_SE_COLLISION_END = 2492938416u;

        /// <summary>落とす音</summary>
        public const uint SND_DF_WP_SE_DROP = 2582611743u;

        /// <summary>装着音</summary>
        public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

        /// <summary>ガード展開SE</summary>
        public const uint SND_DF_WP_SE_GUARD = 1453860723u;

        /// <summary>ガード終了SE</summary>
        public const uint SND_DF_WP_SE_GUARD_END = 2476223129u;

        /// <summary>ガード開始SE（武器用）</summary>
        public const uint SND_DF_WP_SE_GUARD_START = 574149591u;

        /// <summary>ヒット音</summary>
        public const uint SND_DF_WP_SE_HIT = 1138728782u;

        /// <summary>拾う音</summary>
        public const uint SND_DF_WP_SE_PICKUP = 326967473u;

        /// <summary>大振りSE</summary>
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737u;
    }

}
