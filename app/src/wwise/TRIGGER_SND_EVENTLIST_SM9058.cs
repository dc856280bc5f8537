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
    /// Trigger IDs for the SM9058 object, which has one wall break event. TEST_TRIG is obsolete
    /// here as elsewhere; using it warns but still compiles. The values are constants copied into
    /// callers when they compile.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9058 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SM_SE_WALL_BREAK
        /// </summary>
        public const uint SND_MOT_SM_SE_WALL_BREAK = 2100042258u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
