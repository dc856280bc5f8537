/*
 * Names four EM6100 breathing trigger IDs as constants: two SND_MOT_ entries and two SND_DF_
 * entries.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_EM6100_V : TRIGGER_BASE
{
    public const uint SND_MOT_EM6100_V_BREATHE_EXALE = 3131670605U;
    public const uint SND_MOT_EM6100_V_BREATHE_SUCK = 535529625U;
    public const uint SND_DF_EM_V_BREATH = 2423816517U;
    public const uint SND_DF_EM_V_BREATH_END = 3002442611U;
}
}
