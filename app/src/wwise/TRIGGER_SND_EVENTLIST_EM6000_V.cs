/*
 * Names three EM6000 voice trigger IDs as constants, one of them with a STOP_ counterpart.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM6000_V : TRIGGER_BASE
{
    public const uint SND_MOT_EM6000_V_IDLE_PAIN = 2647506638U;
    public const uint SND_MOT_EM6000_V_C04_040_010 = 2428554956U;
    public const uint SND_MOT_STOP_EM6000_V_C04_040_010 = 3030738669U;
}
}
