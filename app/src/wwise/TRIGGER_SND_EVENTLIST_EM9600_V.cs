/*
 * Holds EM9600 voice trigger IDs: four active entries and three Obsolete ones, whose use compiles
 * with a warning.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9600_V : TRIGGER_BASE
	{
		public const uint SND_MOT_EM9600_C00E60_VO_DOWN = 1738094794U;
		public const uint SND_MOT_EM9600_C00E60_VO_PAIN = 3067424568U;
		public const uint SND_MOT_EM9600_C00E60_10_VO_SLIDE = 1072984492U;
		public const uint SND_MOT_EM9600_C00E62_02_VO_ROAR = 127812905U;
		
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM9600_C00E61_00_VO_01 = 2014545198U;
		/// <summary>
		/// This has the same value, 2841201696, as the same-named obsolete constant in the EM9600
		/// effect list, so either class yields the same number.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM9600_C00E60_00_VO_01 = 2841201696U;
		/// <summary>
		/// The name carries EM9900 rather than EM9600, and its value, 3886038283, differs from the
		/// EM9600 entry above.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM9900_C00E60_00_VO_01 = 3886038283U;
	}
}
