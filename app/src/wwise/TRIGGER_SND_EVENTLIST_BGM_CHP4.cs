/*
 * Holds the CHP4 music trigger IDs as uint constants. The one Obsolete entry, SND_MOT_C04E12, has
 * a different value from SND_MOT_BGM_C04E12.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_CHP4 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_C04E00 = 830061767u;

        public const uint SND_MOT_BGM_C04E01 = 2575188632u;

        public const uint SND_MOT_BGM_C04E12 = 3455065036u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_C04E12 = 3583486512u;
    }
}
