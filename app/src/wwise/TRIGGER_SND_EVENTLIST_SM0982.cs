/*
 * Holds a single uint trigger ID as a constant on an event-list class.
 */
namespace app.wwise
{
internal class TRIGGER_SND_EVENTLIST_SM0982 : TRIGGER_BASE
{
    public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128U;
}
}
