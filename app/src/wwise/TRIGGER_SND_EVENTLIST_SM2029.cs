namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2029 : TRIGGER_BASE
    {
        /// <summary>SND_DF_SM_SE_INTERACT_DETAIL_SERACH</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
        /// <summary>SND_FSM_SM_SE_ITEM_SET</summary>
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906;
    }
}
