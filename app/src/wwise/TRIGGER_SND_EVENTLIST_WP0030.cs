namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_WP0030 : TRIGGER_BASE
	{
        /// <summary>SM限定アラームからの呼び出し用SE</summary>
        public const uint WP0030_ALARM = 2680596802u;

        /// <summary>スイッチ切SE</summary>
        public const uint SND_DF_WP0030_SE_SWITCH_OFF = 2045940251u;

        /// <summary>スイッチ入SE</summary>
        public const uint SND_DF_WP0030_SE_SWITCH_ON = 2271336152u;

        /// <summary>調べる音</summary>
        public const uint SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690u;

        /// <summary>破壊音</summary>
        public const uint SND_DF_WP_SE_BREAK = 3437598946u;

        /// <summary>落とす音</summary>
        public const uint SND_DF_WP_SE_DROP = 2582611743u;

        /// <summary>装着音</summary>
        public const uint SND_DF_WP_SE_EQUIP = 4257104605u;

        /// <summary>拾う音</summary>
        public const uint SND_DF_WP_SE_PICKUP = 326967473u;

        /// <summary>リロードSE</summary>
        public const uint SND_DF_WP_SE_RELOAD = 3551833905u;
    }

}
