
namespace app.wwise
{
    /// <summary>
    /// TEST_TRIG carries 2701046043, the same value as in SM7011, SM9007 and SM9011, even though
    /// the summaries describe different sounds. It is obsolete in every class, so any use warns.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM7010 : TRIGGER_BASE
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

        /// <summary>
        /// [SM7010] コンプレッサー起動音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            TEST_TRIG = 2701046043;
    }
}
