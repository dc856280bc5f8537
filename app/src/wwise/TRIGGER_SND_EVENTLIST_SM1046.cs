/*
 * Holds one uint trigger ID constant, read statically through the class name.
 */
namespace app.wwise
{
internal class TRIGGER_SND_EVENTLIST_SM1046 : TRIGGER_BASE
{
    public const uint SND_AUTO_SM1046_SE_MOVE_LP = 1060483509U;
}
}
