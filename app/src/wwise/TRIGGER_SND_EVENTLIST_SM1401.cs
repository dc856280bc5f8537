/*
 * A single collide ID, with the same value as SND_PHY_SM_SE_COLLIDE_S in the other lists that
 * declare it.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1401 : TRIGGER_BASE
	{
		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
	}
}
