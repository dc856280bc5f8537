/*
 * Holds the CH1 dialogue trigger IDs: one live entry, SND_MSG_C00_PL0050_1500, then two Obsolete
 * ones whose references compile with a warning.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_CH1_LVD_LIB_V_DIALOGUE : TRIGGER_BASE
    {
        public const uint SND_MSG_C00_PL0050_1500 = 1721704846u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_AMBASSADOR_EM3050_0100 = 633440385u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM3450_1900 = 4098561903u;
    }
}
