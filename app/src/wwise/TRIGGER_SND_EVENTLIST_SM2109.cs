/*
 * Holds only TEST_TRIG, an Obsolete ID that several trigger classes share.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2109 : TRIGGER_BASE
    {
        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
