namespace app.wwise
{
    /// <summary>Trigger ID のリストです</summary>
    /// <remarks> このクラスの編集は非推奨です。</remarks>
    /// <remarks> 生成元: Trigger ID 一覧シート</remarks>
	internal class TRIGGER_SND_EVENTLIST_SYSTEM_CODEX : TRIGGER_BASE
	{
        /// <summary>UI決定音</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_CLICK = 496938010u;

        /// <summary>通話開始</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_PHONE_CALL_LOOP = 1394682226u;

        /// <summary>通話停止</summary>
        public const uint SND_DF_STOP_SYSTEM_ID_CODEX_PHONE_CALL_LOOP = 510369671u;

        /// <summary>着信SE</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_PHONE_INCOMING_LOOP = 4032431543u;

        /// <summary>停止SE</summary>
        public const uint SND_DF_STOP_SYSTEM_ID_CODEX_PHONE_INCOMING_LOOP = 3733169345u;

        /// <summary>スキャン開始</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_SCAN_START = 2592775261u;

        /// <summary>スキャン中ループ</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_SCAN_SCANIG_LOOP = 3658945045u;

        /// <summary>ループ停止</summary>
        public const uint SND_DF_STOP_SYSTEM_ID_CODEX_SCAN_SCANIG_LOOP = 1653541432u;

        /// <summary>スキャン終了</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_SCAN_END = 1941998558u;

        /// <summary>ターゲット反応（初回）</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_SPECIMEN_REACTION_LOOP = 1221552257u;

        /// <summary>停止SE</summary>
        public const uint SND_DF_STOP_SYSTEM_ID_CODEX_SPECIMEN_REACTION_LOOP = 3147913341u;

        /// <summary>ターゲット反応（２回目以降）</summary>
        public const uint SND_DF_SYSTEM_ID_CODEX_SPECIMEN_REACTION_SEARCH_LOOP = 783914439u;

        /// <summary>停止SE</summary>
        public const uint SND_DF_STOP_SYSTEM_ID_CODEX_SPECIMEN_REACTION_SEARCH_LOOP = 2812755291u;
    }

}
