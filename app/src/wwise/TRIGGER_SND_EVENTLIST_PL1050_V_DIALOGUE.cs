/*
 * Holds one uint dialogue trigger ID for use by name inside this assembly.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL1050_V_DIALOGUE : TRIGGER_BASE
    {
        public const uint SND_MSG_C43_PL1050_0800 = 1296609292;
    }
}
