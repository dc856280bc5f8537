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
    /// <summary>
    /// Holds one uint trigger ID, SND_DF_SM_SE_INTERACT_DETAIL_SERACH, for SM9069. As a const, its
    /// value is compiled into every caller, so changing it takes effect only after those callers
    /// are rebuilt.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9069 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SM_SE_INTERACT_DETAIL_SERACH
        /// </summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
