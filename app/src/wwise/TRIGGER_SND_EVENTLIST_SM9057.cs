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
    /// Trigger IDs for the SM9057 object. The single live entry is the breaker turn-on event.
    /// TEST_TRIG carries the same value as in the other lists and only warns when used. Members are
    /// compile-time constants inlined into callers.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9057 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SM9057_SE_BREAKER_TURN_ON
        /// </summary>
        public const uint SND_MOT_SM9057_SE_BREAKER_TURN_ON = 1387884886u;

        /// <summary>
        ///   この Trigger ID は削除予定です
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
