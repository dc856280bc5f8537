/*
 * Holds one uint trigger ID constant, usable by name only within this assembly.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL_MTW_GENERAL : TRIGGER_BASE
    {
        public const uint SND_PL_MTW_BODY_HIT = 3986936485;
    }
}
