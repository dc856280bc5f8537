/*
 * Holds the EM3600 music trigger IDs for switching between high and low, going by their names.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM3600 : TRIGGER_BASE
    {
        public const uint SND_DF_TRIGGER_MARGE_BTL_HIGH_TO_LOW = 574542737u;

        public const uint SND_DF_TRIGGER_MARGE_BTL_LOW_TO_HIGH = 1436151022u;

        /// <summary>
        /// Differs from SND_DF_TRIGGER_MARGE_BTL_HIGH_TO_LOW in both name and value.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_TRIGGER_MATGE_BTL_HIGH_TO_LOW = 3669861211u;
    }
}
