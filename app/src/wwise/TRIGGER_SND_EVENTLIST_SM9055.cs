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
    /// Trigger IDs for the SM9055 object. This list is generated, so edits here are overwritten on
    /// regeneration. Members are const uint, so callers embed the numbers when they compile and
    /// must be rebuilt after a value changes. SND_MOT_SM9055_SE_DOOR_BREAK also appears, with the
    /// same value, as an obsolete member of the SM9056 list. Removing or renumbering it here
    /// without matching that entry would leave two classes naming one event differently. The
    /// obsolete door IDs match SM9053 and SM9054 exactly and only produce compiler warnings when
    /// used.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9055 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SE_SAWED_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_SAWED_BY_EM = 928561024u;
        
        /// <summary>
        ///   SM9055_SE_DOOR_BREAK
        /// </summary>
        public const uint SND_MOT_SM9055_SE_DOOR_BREAK = 276097588u;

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
