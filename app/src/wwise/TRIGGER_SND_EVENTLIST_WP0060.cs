/*
 * Holds the largest weapon trigger set as uint constants with no logic: shared weapon sounds, idle
 * and rotary mode changes, grapple and saw stages, and power-on and attack cues. Names that look
 * alike can hold different numbers. SND_DF_WP0060_SE_IDLE_END is 3189828099 while
 * SND_MOT_WP0060_SE_IDLE_END is 2886236834, and SND_DF_WP_SE_CUTTING (1824153269) differs from
 * SND_MOT_WP_SE_CUTTING (1320611229), so the DF or MOT part decides which trigger is sent. The
 * shared SND_DF_WP_SE_ values match the other weapon classes. The System import serves the
 * Obsolete fields at the end.
 */
using System;

namespace app.wwise
{

    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_WP0060 : TRIGGER_BASE
	{
        /// <summary>大アクション振りSE</summary>
        public const uint SND_MOT_WP0060_SE_AORI = 3710471378u;

        /// <summary>振り音</summary>
        public const uint SND_DF_WP_SE_CUTTING = 1824153269u;

        /// <summary>振り動作毎の区切りSE</summary>
        public const uint SND_DF_WP_SE_CUTTING_END = 1200121026u;

        /// <summary>モード変更時SEアイドル開始（仮）</summary>
        public const uint SND_DF_WP0060_SE_IDLE = 3758351332u;

        /// <summary>モード変更時SEアイドル終了（仮）</summary>
        public const uint SND_DF_WP0060_SE_IDLE_END = 3189828099u;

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

        /// <summary>切り替え準備SE</summary>
        public const uint SND_MOT_WP_SE_READY = 2846848348u;

        /// <summary>小アクション振りSE</summary>
        public const uint SND_MOT_WP0060_SE_SWING_SMALL = 380443838u;

        /// <summary>振り上げSE</summary>
        public const uint SND_MOT_WP0060_SE_SWING_UP = 670482942u;

        /// <summary>ブレード：金属ヒット</summary>
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586u;

        /// <summary>金属ヒットINTERVAL調整用</summary>
        public const uint SND_DF_WP_MTR_WALL_HIT_END = 1632895245u;

        /// <summary>ズンSE発生時のFadeOutタイム用</summary>
        public const uint SND_DF_WP0060_SE_IDLE_END_FADEOUT = 3601618972u;

        /// <summary>ガン使用中音有（↑を利用できないオブジェクト用）</summary>
        public const uint SND_PHY_WP_SE_FALLDOWN = 3105090903u;

        /// <summary>エフェクトサウンド用音あり</summary>
        public const uint SND_PHY_SE_SILENCE_FOR_PHSYCIS = 224234741u;

        /// <summary>回転開始モード変更（長）</summary>
        public const uint SND_MOT_WP0060_SE_ROTARY_LONG = 409927599u;

        /// <summary>回転開始モード変更（短）</summary>
        public const uint SND_MOT_WP0060_SE_ROTARY_SHORT = 4159984319u;

        /// <summary>回転loop同期開始</summary>
        public const uint SND_MOT_WP0060_SE_ROTARY_LP = 2339722131u;

        /// <summary>回転停止（終了）</summary>
        public const uint SND_MOT_WP0060_SE_ROTARY_END = 3341553999u;

        /// <summary>グラップル中射出時</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE = 210062793u;

        /// <summary>へし折り時SE</summary>
        public const uint SND_MOT_WP_SE_CUTTING = 1320611229u;

        /// <summary>的体装甲効果SE</summary>
        public const uint SND_MOT_WP0060_SE_BODY = 1014371516u;

        /// <summary>アイドル終了SE</summary>
        public const uint SND_MOT_WP0060_SE_IDLE_END = 2886236834u;

        /// <summary>アイドル再</summary>
        public const uint SND_MOT_WP0060_SE_APPEAR = 2268692123u;

        /// <summary>グラップル中ガード時効果音</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_GUARD = 3577761420u;

        /// <summary>グラップル中：剥ぎ取りSE_大</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_MOUNT_SAW_01 = 24704158u;

        /// <summary>グラップル中：剥ぎ取りSE_中</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_MOUNT_SAW_02 = 3380123791u;

        /// <summary>グラップル中：剥ぎ取りSE_小</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_MOUNT_SAW_03 = 1282765105u;

        /// <summary>グラップル中：剥ぎ取り上げSE</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_MOUNT_SAW_UP = 2986297570u;

        /// <summary>グラップル中：スタンドアタック（外面）剥ぎ取りSE_大</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_STAND_SAW_01 = 645638303u;

        /// <summary>グラップル中：スタンドアタック（外面）剥ぎ取りSE_中</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_STAND_SAW_02 = 3557125392u;

        /// <summary>グラップル中：スタンドアタック（外面）剥ぎ取りSE_小</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_STAND_SAW_03 = 1883470259u;

        /// <summary>Sm:破壊時剥離SE</summary>
        public const uint SND_MOT_WP0060_SE_SM_BREAK = 3231328957u;

        /// <summary>グラップル中：剥ぎ取り外し(外れ時終了）SE</summary>
        public const uint SND_MOT_WP0060_SE_GRAPPLE_MOUNT_SAW_MISS = 2183833614u;

        /// <summary>装甲剥取中走りモーションSE</summary>
        public const uint SND_MOT_WP0060_SE_BODY_RUN = 1177365744u;

        /// <summary>Power ONになった瞬間のブーーンSE</summary>
        public const uint SND_MOT_WP0060_SE_TURN_ON_POWER = 4103456986u;

        /// <summary>攻撃モーション、立ち上がり時SE</summary>
        public const uint SND_MOT_WP0060_SE_EVENT_ATTACK = 2218985385u;

        /// <summary>
        /// Deprecated. The active SND_DF_WP0060_SE_IDLE_END_FADEOUT holds 3601618972, not
        /// 2186368906, so renaming a reference from this MOT spelling to the DF one changes the
        /// number sent. References here still compile, with a warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_WP0060_SE_IDLE_END_FADEOUT = 2186368906u;

        /// <summary>
        /// Deprecated. Its SE_ spelling, SND_PHY_WP_SE_FALLDOWN, is active with 3105090903, a
        /// different number from 313235534.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_WP_FALLDOWN = 313235534u;

        /// <summary>
        /// Deprecated short name. SND_MOT_WP0060_SE_AORI holds 3710471378, not 3006169271. WP0070
        /// keeps its unprefixed AORI fields active, so the short form is not deprecated everywhere.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint WP0060_AORI = 3006169271u;
    }

}
