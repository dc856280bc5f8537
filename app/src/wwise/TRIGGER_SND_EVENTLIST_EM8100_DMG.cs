/*
 * Lists EM8100 damage trigger IDs. The first three share names and values with
 * TRIGGER_SND_EVENTLIST_EM8500_DMG, while the weak-point IDs differ.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8100_DMG : TRIGGER_BASE
	{
		public const uint SND_DF_EM_DMG = 3123814198U;

		public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202U;

		public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645U;

		public const uint SND_DF_EM8100_DMG_WEAKPOINT_BREAK = 2515440778U;

		public const uint SND_DF_EM8100_DMG_WEAKPOINT_LARGE = 574819950U;

		public const uint SND_DF_EM8100_DMG_WEAKPOINT_SMALL = 2553421196U;
	}
}
