namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2007 : TRIGGER_BASE
    {
        /// <summary>SND_AUTO_SM_SE_CHAIN_SWING_S</summary>
        public const uint SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176;
        /// <summary>SND_DF_SM_SE_PORCH_SWING_HIT</summary>
        public const uint SND_DF_SM_SE_PORCH_SWING_HIT = 3283732080;
        /// <summary>SND_PHY_SM_SE_COLLIDE_S</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
    }
}
