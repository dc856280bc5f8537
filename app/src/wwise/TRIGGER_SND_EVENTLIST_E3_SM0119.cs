/*
 * Keeps four current and two obsolete uint trigger IDs for one sound event list.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_E3_SM0119 : TRIGGER_BASE
    {
        
        public const uint SND_MOT_E3_SM0119_TRIPOD_DROP = 406683789U;
        
        public const uint SND_MOT_E3_SM0119_TRIPOD_HIT = 2224205621U;
        
        public const uint SND_DF_E3_SM0119_CAMERA_LOOP = 1135149124U;
        
        public const uint SND_MOT_STOP_E3_SM0119_CAMERA_LOOP = 3731091983U;

        /// <summary>
        /// Still usable with a build warning; the four current values here reappear, marked
        /// obsolete, in TRIGGER_SND_EVENTLIST_E3_SM6017.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM0119_CAMERA_LOOP = 575820905U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_STOP_MOT_E3_SM0119_TRIPOD_HIT = 2461981416U;
    }
}
