/*
 * Holds the EM4100 trigger IDs. SND_MOT_ELM_MOLDED is Obsolete here but keeps the value of the
 * live member in TRIGGER_SND_EVENTLIST_BGM_EM4000.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM4100 : TRIGGER_BASE
    {
        public const uint SND_MOT_ELM_QUICK = 2563975868u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_ELM_MOLDED = 1816160845u;
    }
}
