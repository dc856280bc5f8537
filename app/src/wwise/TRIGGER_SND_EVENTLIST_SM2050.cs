namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2050 : TRIGGER_BASE
    {
        /// <summary>SND_DF_SM_SE_INTERACT_DETAIL_SERACH</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
        /// <summary>SND_MOT_SM_SE_DOOR_KEY_INSERT</summary>
        public const uint SND_MOT_SM_SE_DOOR_KEY_INSERT = 2412598173;
        /// <summary>SND_MOT_SM_SE_DOOR_KEY_TURN</summary>
        public const uint SND_MOT_SM_SE_DOOR_KEY_TURN = 1739731260;
    }
}
