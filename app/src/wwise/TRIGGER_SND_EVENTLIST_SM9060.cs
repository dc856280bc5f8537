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
    /// Holds one uint trigger ID, SND_MOT_SM9060_SE_CAR_DOOR_OPEN, for SM9060. It is a const, so
    /// its value is compiled into each caller, and changing it needs those callers rebuilt.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9060 : app.wwise.TRIGGER_BASE {
        
        /// <summary>
        ///   SM9060_SE_CAR_DOOR_OPEN
        /// </summary>
        public const uint SND_MOT_SM9060_SE_CAR_DOOR_OPEN = 3333958329u;
    }
}
