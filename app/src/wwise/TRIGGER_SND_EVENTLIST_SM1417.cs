/*
 * Drawer open, close and CANT_OPEN IDs, the same three as in SM1065.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1417 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;

		public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;

		public const uint SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107u;
	}
}
