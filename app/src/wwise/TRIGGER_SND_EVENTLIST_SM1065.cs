/*
 * Three const uint trigger IDs for a drawer. The same three names and values appear in
 * TRIGGER_SND_EVENTLIST_SM1417.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1065 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;

		public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;

		public const uint SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107u;
	}
}
