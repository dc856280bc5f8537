/*
 * Holds fixed uint trigger IDs for EM6200 footstep and body-fall sounds as compile-time constants,
 * so each value is copied into the calling code when that code compiles.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM6200_MTF : TRIGGER_BASE
	{
		public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991U;

		public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392U;

		public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690U;

		public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430U;

		public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732U;

		public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918U;

		public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594U;

		public const uint SND_AUTO_EM_MTF_BODYFALL = 2428146475U;

		/// <summary>
		/// These two SND_MOT IDs are separate from the SND_AUTO normal footsteps above and have
		/// different values.
		/// </summary>
		public const uint SND_MOT_EM_MTF_FS_L_NORMAL = 1365191041U;

		public const uint SND_MOT_EM_MTF_FS_R_NORMAL = 136412790U;
	}
}
