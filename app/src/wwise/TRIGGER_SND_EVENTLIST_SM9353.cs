/*
 * One collide trigger ID with the same value as in SM9344 and SM9327, left unmarked here.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9353 : TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
    }
}
