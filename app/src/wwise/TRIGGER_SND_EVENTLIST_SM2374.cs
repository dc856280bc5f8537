/*
 * Holds five trigger ID constants, none marked Obsolete, with no state or methods. Each name maps
 * to one fixed uint.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2374 : TRIGGER_BASE
{
	public const uint SND_MOT_SM2374_SE_ELEV_CEILING_CANT_OPEN = 3841401147u;

	public const uint SND_MOT_SM2374_SE_ELEV_CEILING_CLOSE = 2683109615u;

	public const uint SND_MOT_SM2374_SE_ELEV_CEILING_CREAK = 105108105u;

	public const uint SND_MOT_SM2374_SE_ELEV_CEILING_OPEN_A = 4267823902u;

	public const uint SND_MOT_SM2374_SE_ELEV_CEILING_OPEN_END = 2523953787u;
}
