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
    /// Trigger IDs for the SM9054 object, generated like the other lists, so edits belong in the
    /// source list rather than here. All members are const uint and are inlined into callers at
    /// compile time; callers must be rebuilt for a changed value to take effect. The obsolete door
    /// IDs have the same names and values as in SM9053 and SM9055, so a caller naming any of these
    /// classes fires the same event. Only SND_MOT_SM9054_SE_DOOR_BREAK differs between these
    /// classes. Obsolete members raise a compiler warning on use, and deleting them breaks any
    /// caller that still refers to them.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9054 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SE_SAWED_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_SAWED_BY_EM = 928561024u;
        
        /// <summary>
        ///   SM9054_SE_DOOR_BREAK
        /// </summary>
        public const uint SND_MOT_SM9054_SE_DOOR_BREAK = 2259470668u;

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
