/*
 * Holds one current trigger ID; the four obsolete ones repeat the names and values of the current
 * IDs in TRIGGER_SND_EVENTLIST_E3_SM0119, so either class yields the same number.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_E3_SM6017 : TRIGGER_BASE
    {
        
        public const uint SND_MOT_EVENT_E3_SM6017_SE_DROP = 1207455858U;

        /// <summary>
        /// Each use builds with a warning only.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_E3_SM0119_TRIPOD_DROP = 406683789U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_E3_SM0119_TRIPOD_HIT = 2224205621U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_E3_SM0119_CAMERA_LOOP = 1135149124U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_STOP_E3_SM0119_CAMERA_LOOP = 3731091983U;
    }
}
