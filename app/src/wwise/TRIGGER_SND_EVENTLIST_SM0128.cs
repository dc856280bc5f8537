/*
 * Holds a constant open and close pair of trigger IDs for a drawer, with no logic.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0128 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244;
        public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922;
    }
}
