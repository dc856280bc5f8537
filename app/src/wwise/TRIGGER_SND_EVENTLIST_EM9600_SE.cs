/*
 * Holds EM9600 motion sound-effect IDs, grouped by their C00E60 to C00E62 name segments, with one
 * voice-named entry marked Obsolete.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9600_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EM9600_C00E60_00_MVT_01 = 1137722765U;
		public const uint SND_MOT_EM9600_C00E60_10_MVT_SLIDE = 2779679306U;
		public const uint SND_MOT_EM9600_C00E61_00_MVT_01 = 3629653571U;
		public const uint SND_MOT_EM9600_C00E61_00_MVT_CATCH_PL_2CH = 1247193150U;
		public const uint SND_MOT_EM9600_C00E62_02_RUN = 4253760821U;
		public const uint SND_MOT_EM9600_C00E62_02_EXP = 3439099155U;
		
		/// <summary>
		/// This obsolete constant has the same name and value, 2841201696, as the obsolete one in
		/// the EM9600 voice list.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM9600_C00E60_00_VO_01 = 2841201696U;
	}
}
