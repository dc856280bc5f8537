/*
 * Holds two constant trigger IDs forming an on and off pair, with no logic.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0116 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0116_ON = 2897173007;
        public const uint SND_MOT_SM0116_OFF = 3101682988;
    }
}
