/*
 * Holds a single constant trigger ID for closing a faucet; the class has no logic.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0134 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0134_SE_FAUSET_CLOSE = 776709035;
    }
}
