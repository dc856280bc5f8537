/*
 * Names uint trigger IDs for the SM2147 presentation door, each under a
 * SND_MOT_SM2147_*_PRESENTATION name: lock close, soft close, creak stop, slow creak, knob grab
 * and slow open. Everything else carries Obsolete, including CREAK_FAST_PRESENTATION and a full
 * copy of the shared door set, so only those six build without a warning.
 */
using app.wwise;
using System;

namespace app.wwise
{
    //SM2147(ロビーデ回収庫の伍ノ舞シナリオ始業)/0021700のMesh_cmn[Mod]_DoorB001の通常の扉用サウンド系だよ。
    internal class TRIGGER_SND_EVENTLIST_SM2147_UNIQUE : TRIGGER_BASE
    {
        //; 扉が閉まる時の音（鍵ドアなのでガチャっと言うのが特徴的）
        public const uint SND_MOT_SM2147_SE_DOOR_CLOSE_LOCK_PRESENTATION = 1067730265u;

        //; 扉が閉まる音
        public const uint SND_MOT_SM2147_SE_DOOR_CLOSE_SOFT_PRESENTATION = 6278954u;

        //; 扉が軋みを止める音(扉を閉める開始などで登場)
        public const uint SND_MOT_SM2147_SE_DOOR_CREAK_STOP_PRESENTATION = 111032688u;

        //; 扉が軋む音…ずっと開けっ放しにしている
        public const uint SND_MOT_SM2147_SE_DOOR_CREAK_SLOW_PRESENTATION = 303615148u;

        //; 扉に手をかける瞬間のノブや棒をガチャっとする音(武器ではない)
        public const uint SND_MOT_SM2147_SE_DOOR_OPEN_KNOB_PRESENTATION = 1001575354u;

        //; 扉が開く音（鍵ドアなのでガチャっと言うのが特徴的）
        public const uint SND_MOT_SM2147_SE_DOOR_OPEN_SLOW_PRESENTATION = 2697851552u;

        //; Meshはモーション作った動くギミックにしたけど、「「静的な扉」」なので、物理で閉めた時用音を転用する
        //; Pivotが左端にあるじゃない。
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2147_SE_DOOR_CREAK_FAST_PRESENTATION = 1016291153u;

        /* SND:サウンド / ゲームサウンド / SM2147 */
        // よく見たらなぜか使ってないからやめる
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;
        /// <summary>
        /// These Obsolete copies hold the same values as the live door constants in SM2147 and
        /// SM2166, so any reference left here still gives the live ID.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
        /// <summary>
        /// This CREAK_FAST, 1152056099, is not the MOT creak-fast ID 3156390165 further down, even
        /// though both names end in CREAK_FAST.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;
        /// <summary>
        /// KNOCK_S is 823571604 here and in SM2147, so moving a reference from this class to that
        /// one keeps the value.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
        /// <summary>
        /// OPEN_QUICK and OPEN_SLOW differ from the presentation OPEN_SLOW, 2697851552, which is
        /// the live slow-open ID for this class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
        /// <summary>
        /// This CLOSE_LOCK, 920535805, differs from the presentation CLOSE_LOCK, 1067730265. The
        /// names share a stem but the IDs are distinct.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        /* MOT:サウンドオブジェクト(モーション) / ゲームサウンド / 全シーン共通 */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_DOOR_CREAK_FAST = 3156390165u;

        //; 並列アンカー「詰みを回避するような状況」既に(場合によっては無理な姿勢で)手をかけている時の扉を閉める音
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
        /// <summary>
        /// LONG and AUTO_CLOSE repeat the SM2147 auto-close values, 3113391466 and 3202476789.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
    }
}
