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
    /// Trigger IDs for the SM9064 object, with one break event. TEST_TRIG is obsolete and warns on
    /// use. The constants are inlined into callers when they compile.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9064 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SM9064_SE_UNDERDOOR_BREAK
        /// </summary>
        public const uint SND_MOT_SM9064_SE_UNDERDOOR_BREAK = 4114968443u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
