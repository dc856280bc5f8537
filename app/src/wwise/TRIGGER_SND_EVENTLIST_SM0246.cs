/*
 * Keeps one current uint trigger ID and three Obsolete ones as constants on a TRIGGER_BASE
 * subclass. The current value 0xf29acf23 also appears under the same name in
 * TRIGGER_SND_EVENTLIST_SM0246_B and TRIGGER_SND_EVENTLIST_SM0280.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0246 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 0xf29acf23;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0584_VIDEO_TAPE_EJECT_FROM_CAMCORDER = 0x90dc1fc1;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0584_VIDEO_LOADING = 0xc1933b8b;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0584_VIDEO_EJECT = 0x318dca32;
    }
}
