/*
 * Holds the shared interact ID plus two door-key IDs prefixed SND_MOT_SM_SE.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2287 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
        public const uint SND_MOT_SM_SE_DOOR_KEY_INSERT = 2412598173U;
        public const uint SND_MOT_SM_SE_DOOR_KEY_TURN = 1739731260U;
    }
}
