
namespace app.wwise
{
    /// <summary>
    /// Same search-sound ID and name as in SM2479, SM7010 and SM7011. This class keeps its own
    /// copy, so each must be edited separately.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM7007 : TRIGGER_BASE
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
