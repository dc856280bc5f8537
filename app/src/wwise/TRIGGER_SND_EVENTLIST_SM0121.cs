/*
 * Holds five constant trigger IDs, every one marked Obsolete with a message that it is scheduled
 * for deletion, so any use builds with a warning. The System import serves only that attribute.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0121 : TRIGGER_BASE
    {
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint _SND_FSM_SM0121_VIDEO_LOADING = 67418076;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint _SND_FSM_SM0121_VIDEO_EJECT = 1377918435;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0121_VIDEO_LOADING = 2625985158;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0121_VIDEO_EJECT = 2978807350;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
