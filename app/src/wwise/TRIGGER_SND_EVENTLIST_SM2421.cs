/*
 * Holds a single trigger ID constant, 3262901278, and nothing else.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2421 : TRIGGER_BASE
{
	public const uint SND_AUTO_SM2421_SE_PAPER_RUSTLE = 3262901278u;
}
