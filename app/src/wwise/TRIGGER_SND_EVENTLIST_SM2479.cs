
namespace app.wwise
{
    /// <summary>
    /// The search-sound ID 4070231843 is repeated under the same name in the SM7007, SM7010 and
    /// SM7011 classes. Each map object keeps its own copy, so a change here does not reach the
    /// others.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2479 : TRIGGER_BASE
    {
        /// <summary>
        /// [SM_SE] 操作詳細_漁具倉庫_操作_探索音<br/>
        /// ■修正ID：237942 <br/>
        /// 【重要】2023/09/14以降、MAP共通TRIGGER_IDではなく。 <br/>
        /// MAP固有TRIGGER_IDを使用。<br/>
        /// 移植データ用IDは貼り込み済み
        /// </summary>
        /// <remarks>SM2449_VOL0.4 2024/03/08 2倍の音を抑制する</remarks>
        public const uint
            SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
    }
}
