/*
 * Drawer open and close IDs, identical in name and value to those in SM1284.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1415 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;

		public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;
	}
}
