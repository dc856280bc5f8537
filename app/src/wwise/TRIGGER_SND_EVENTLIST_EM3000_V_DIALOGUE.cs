/*
 * Holds a single unsigned 32-bit trigger ID constant on a TRIGGER_BASE subclass.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_EM3000_V_DIALOGUE: TRIGGER_BASE
{
	public const System.UInt32 SND_MSG__VOICE_S0110_0810_040 =                    1805656785U;
}
