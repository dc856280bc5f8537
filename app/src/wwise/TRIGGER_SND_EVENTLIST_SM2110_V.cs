/*
 * Names two uint IDs for voiced dialogue lines in SM2110, and nothing else.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2110_V : TRIGGER_BASE
    {
        /* ゲームサウンド / 台詞 */

        public const uint SND_MSG_C34_EM3250_0365 = 364612263u;

        public const uint SND_MSG_C34_EM3250_0370 = 1407666042u;
    }
}
