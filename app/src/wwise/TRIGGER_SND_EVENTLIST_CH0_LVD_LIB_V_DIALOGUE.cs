/*
 * Holds the CH0 dialogue trigger IDs: three live SND_MSG_ entries and three Obsolete ones.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_CH0_LVD_LIB_V_DIALOGUE : TRIGGER_BASE
    {
        public const uint SND_MSG_C00_EM9999_0300 = 3735362513u;

        public const uint SND_MSG_C00_EM9999_0310 = 1117298382u;

        public const uint SND_MSG_C00_EM9999_0320 = 1304362184u;

        /// <summary>
        /// In this class, Obsolete STOP entries exist only for 0310 and 0320, and their values
        /// differ from the matching play entries.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_STOP_C00_EM9999_0310 = 806072109u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_STOP_C00_EM9999_0320 = 3104225164u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint PLAY_COL_C00_EM9999_0300 = 1158815477u;
    }
}
