/*
 * Lists EM8500 damage trigger IDs. The first three match TRIGGER_SND_EVENTLIST_EM8100_DMG in name
 * and value, and only the weak-point IDs are specific to EM8500.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8500_DMG : TRIGGER_BASE
	{
		public const uint SND_DF_EM_DMG = 3123814198U;

		public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202U;

		public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645U;

		public const uint SND_DF_EM8500_DMG_WEAKPOINT_BREAK = 2659358820U;

		public const uint SND_DF_EM8500_DMG_WEAKPOINT_LARGE = 3057277302U;

		public const uint SND_DF_EM8500_DMG_WEAKPOINT_SMALL = 3567402429U;
	}
}
