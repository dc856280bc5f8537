/*
 * Holds EM8500's single footstep trigger ID, a normal walk with no side or surface variant.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8500_MTF : TRIGGER_BASE
	{
		public const uint SND_MOT_EM8500_MTF_FS_NORMAL_WALK = 3206885373U;
	}
}
