namespace app.wwise
{
    /// <summary>
    /// Obsolete IDs are listed before the live ones, and the suffix numbers run in no sorted order,
    /// so look a line up by name and not by position.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_EM3450_V_DIALOGUE : TRIGGER_BASE
    {
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0220 = 2707367894u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0600 = 2623113759u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3450_1300 = 4184249589u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM3450_0100 = 2391859883u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0705 = 1707489557u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0706 = 2986395905u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C43_EM3450_1100 = 4191713241u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0707 = 2560937867u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0100 = 343430631u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0110 = 1856301922u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0120 = 1310530765u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0130 = 1279973719u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0140 = 3951869061u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0150 = 1867239246u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0160 = 2387247385u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3450_0170 = 2864533732u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_1000 = 705220930u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0110 = 3037254193u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0102 = 4150620319u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM3450_0202 = 1495847051u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0100 = 2794896308u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM3050_2500 = 2431674741u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM3050_2600 = 2958550274u ; 
        /// <summary>
        /// From here on the IDs are live; each value is distinct within this class, so two names
        /// never raise the same event.
        /// </summary>
        public const uint SND_MSG_C35_EM3450_0100 = 3920592488u ; 
        public const uint SND_MSG_C35_EM3450_0200 = 1435099220u ; 
        public const uint SND_MSG_C35_EM3450_0400 = 1380453503u ; 
        public const uint SND_MSG_C35_EM3450_0420 = 444025291u ; 
        public const uint SND_MSG_C35_EM3450_0690 = 1353276738u ; 
        public const uint SND_MSG_C35_EM3450_0700 = 767471771u ; 
        public const uint SND_MSG_C35_EM3450_0900 = 488276668u ; 
        /// <summary>
        /// This C01 ID names EM3450, while the obsolete C01 IDs above name EM3050; both sit in the
        /// same class.
        /// </summary>
        public const uint SND_MSG_C01_EM3450_2800 = 3323060537u ; 
        public const uint SND_MSG_C35_EM3450_0110 = 30419812u ; 
        public const uint SND_MSG_C41_EM3450_0200 = 3952649543u ; 
        public const uint SND_MSG_C31_EM3450_0006 = 2573067337u ; 
        public const uint SND_MSG_C35_EM3450_0800 = 883440093u ; 
        public const uint SND_MSG_C35_EM3450_0670 = 2336851242u ; 
        public const uint SND_MSG_C35_EM3450_0205 = 3798257598u ; 
        public const uint SND_MSG_C35_EM3450_0115 = 1823092002u ; 
        public const uint SND_MSG_C35_EM3450_0120 = 728860293u ; 
        public const uint SND_MSG_C35_EM3450_0125 = 128916718u ; 

    }

}
