/*
 * Holds four uint Wwise trigger IDs: the shared interact value seen in other classes here and
 * three SM2242-prefixed ones.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2242 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
        public const uint SND_MOT_SM2242_SE_CAR_KEY_ENGINE_START = 2238633621U;
        public const uint SND_MOT_SM2242_SE_CAR_KEY_INSERT = 3705734319U;
        public const uint SND_MOT_SM2242_SE_CAR_KEY_JINGLE = 3778873589U;
    }
}
