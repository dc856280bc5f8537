/*
 * Holds one trigger ID constant, 1145634286, with no other members.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2331 : TRIGGER_BASE
{
	public const uint SND_FSM_SM2331_SE_LADDER_SET = 1145634286u;
}
