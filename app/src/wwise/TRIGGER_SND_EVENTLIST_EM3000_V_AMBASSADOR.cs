/*
 * Holds two unsigned 32-bit trigger ID constants on a TRIGGER_BASE subclass, with no other
 * members.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3000_V_AMBASSADOR: TRIGGER_BASE
{
	public const System.UInt32 SND_MOT_EM3000_V_BREATH_NORMAL_EXHALE =                    1934576037U;
	public const System.UInt32 SND_MOT_EM3000_V_BREATH_NORMAL_SUCK =                    791130560U;
}
