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
    /// Trigger IDs for the SM9056 object: hatch window, grass and the SM0956-named break events.
    /// The obsolete entry reuses the SM9055 door break name and value, so a caller still using it
    /// through this class fires the same event as SM9055. Values are const and are inlined into
    /// callers at compile time.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9056 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SE_SAWED_BY_EM
        /// </summary>
        public const uint SND_MOT_SM_SE_SAWED_BY_EM = 928561024u;
        
        /// <summary>
        ///   SM9056_SE_HATCH_WINDOW_BREAK
        /// </summary>
        public const uint SND_MOT_SM9056_SE_HATCH_WINDOW_BREAK = 2329519280u;
        
        /// <summary>
        ///   SM9056_SE_GRASS_BREAK
        /// </summary>
        public const uint SND_MOT_SM9056_SE_GRASS_BREAK = 2138920111u;
        
        /// <summary>
        ///   SM0956_SE_RADDER_BREAK
        /// </summary>
        public const uint SND_MOT_SM0956_SE_RADDER_BREAK = 2933803785u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM9055_SE_DOOR_BREAK = 276097588u;
    }
}
