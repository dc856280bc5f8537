/*
 * Holds general damage trigger IDs as uint constants, with none marked Obsolete.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM_DMG_GENERAL : TRIGGER_BASE
	{
		/// <summary>
		/// The IDs come in three groups of three, for the plain, INSECT and FATHER_PARTS forms.
		/// Each group holds a damage ID, a THROWING ID and a STOP_ THROWING ID, and all nine values
		/// are distinct.
		/// </summary>
		public const uint SND_DF_EM_DMG = 3123814198U;
		public const uint SND_DF_EM_DMG_THROWING = 1296168985U;
		public const uint SND_DF_STOP_EM_DMG_THROWING = 2537588470U;
		public const uint SND_DF_EM_DMG_INSECT = 959727029U;
		public const uint SND_DF_EM_DMG_THROWING_INSECT = 1899693148U;
		public const uint SND_DF_STOP_EM_DMG_THROWING_INSECT = 2589382563U;
		public const uint SND_DF_EM_DMG_FATHER_PARTS = 933650107U;
		public const uint SND_DF_EM_DMG_THROWING_FATHER_PARTS = 1298759744U;
		public const uint SND_DF_STOP_EM_DMG_THROWING_FATHER_PARTS = 3500700717U;
	}
}
