/*
 * A single const trigger ID for the PC monitor noise.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1327 : TRIGGER_BASE
	{
		public const uint SND_FSM_SM1327_SE_PC_MONITOR_NOISE = 1274288734u;
	}
}
