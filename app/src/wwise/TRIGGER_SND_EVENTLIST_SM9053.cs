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
    /// Trigger IDs for the SM9053 object. The header marks this file as tool-generated, so hand
    /// edits are lost when it is regenerated; change the source list instead. Every member is a
    /// const uint, so its value is copied into each calling assembly at compile time. Changing a
    /// value here has no effect on callers until they are rebuilt. SND_MOT_SM_SE_SAWED_BY_EM
    /// carries the same value in SM9054 and SM9055, while the DOOR_BREAK ID is specific to this
    /// class. Members marked Obsolete still compile and still fire their event. Using one gives a
    /// compiler warning, not an error, so removing one breaks every caller that still names it.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9053 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SE_SAWED_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_SAWED_BY_EM = 928561024u;
        
        /// <summary>
        ///   SM9053_SE_DOOR_BREAK
        /// </summary>
        public const uint SND_MOT_SM9053_SE_DOOR_BREAK = 2427553123u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
        
        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
