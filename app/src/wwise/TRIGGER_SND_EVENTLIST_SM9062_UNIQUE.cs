// ------------------------------------------------------------------------------
//  <自動生成>
//      このコードはツールによって生成されました。
//      ランタイム バージョン:4.0.30319.34014
//
//      このファイルへの変更は、以下の状況下で不正な動作の原因になったり、
//      コードが再生成されるときに損失したりします。
//  </自動生成>
// ------------------------------------------------------------------------------
namespace app.wwise {
    using System;

    /// <summary>
    /// Per-object door IDs for SM9062. The SM9061 motion IDs and LOCKED POSITION_B are marked
    /// obsolete here, although SM9061_UNIQUE lists them with the same values as live. LOCKED
    /// POSITION_A and the two BY_EM events stay live. Obsolete members still compile, warn on use,
    /// and fire their event. Values are inlined constants.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9062_UNIQUE : app.wwise.TRIGGER_BASE {
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9061_SE_UNLOCK_A = 2505609789u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9061_SE_UNLOCK_B = 3135249523u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9061_SE_LOCK_ROTATION = 3027135257u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9061_SE_BOLT_UP = 3196046395u;
        
        /// <summary>
        ///   DF_SM_DOOR_LOCKED_POSITION_A
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081u;
        
        /// <summary>
        ///   OPEN_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_OPEN_BY_EM = 1696041740u;
        
        /// <summary>
        ///   KICK_OPEN_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM = 719370212u;
    }
}
