/*
 * Holds glass-breaking trigger IDs as constants. Four numbered breaks and one scatter are current,
 * and older names without _SE are kept under System.Obsolete.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM1657 : TRIGGER_BASE	{
        public const uint SND_MOT_SM1657_SE_GLASS_BREAKE1 = 3329776960u;
        public const uint SND_MOT_SM1657_SE_GLASS_BREAKE2 = 2981510317u;
        public const uint SND_MOT_SM1657_SE_GLASS_BREAKE3 = 3803859324u;
        public const uint SND_MOT_SM1657_SE_GLASS_BREAKE4 = 3584244242u;
        public const uint SND_MOT_SM1657_SE_GLASS_BREAKE_SCATTER = 1022778900u;
        /// <summary>
        /// Obsolete names do not alias the current ones: SND_MOT_SM1657_GLASS_BREAKE1 is
        /// 2007119014, while SND_MOT_SM1657_SE_GLASS_BREAKE1 is 3329776960, so switching names
        /// changes the ID sent. There are also three old SCATTER entries, but the current list has
        /// only one.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE1 = 2007119014u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE2 = 894094464u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE3 = 583809774u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE4 = 2493436946u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE_SCATTER1 = 1915234606u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE_SCATTER2 = 1397964556u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM1657_GLASS_BREAKE_SCATTER3 = 3844373035u;
    }
}
