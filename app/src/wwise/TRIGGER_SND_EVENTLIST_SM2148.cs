/*
 * Names uint trigger IDs for the SM2148 jawbone gimmick: inserting the jawbone and finishing the
 * gimmick. It also has auto-close and locked-door sounds split into POSITION_A and POSITION_B
 * variants.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2148 : TRIGGER_BASE
    {
        /* FSM:フォーリーサウンド / ゲームサウンド / SM2148 */

        //; 顎を挿した時の音
        public const uint SND_FSM_SM2148_SE_JAWBONE_INSERT = 1493091406u;

        //; 顎を挿す部屋が登場するギミック、ギミックの完了音
        public const uint SND_FSM_SM2148_SE_JAWBONE_GIMMICK_END = 1543636686u;

        /// <summary>
        /// The A and B auto-close IDs are Obsolete. The live POSITION_A and POSITION_B pair below
        /// has different values.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_A = 4134467097u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_B = 607542765u;

        //; 並列アンカー「詰みを回避するような状況」になってしまった時の扉を閉める音
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406u;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945u;

        //; 扉：鍵ドア（鍵）：扉が閉まっていて、ロックされている
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u;
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u;

        /// <summary>
        /// This SM-wide jawbone insert is Obsolete, and the SM2148 insert above is the live one.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM_SE_JAWBONE_INSERT = 2166287255u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
