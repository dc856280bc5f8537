/*
 * Holds ten EM9350 dialogue trigger IDs, every one marked Obsolete. Any reference compiles with a
 * warning, and the class offers no active entry to use instead.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9350_V_DIALOGUE : TRIGGER_BASE
	{
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F40_EM9350_0330 = 2421519620U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9350_0400 = 992816940U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9350_0500 = 2834876773U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9350_0600 = 55948632U;
		/// <summary>
		/// Neighbouring suffixes do not give neighbouring values: 0301 is 2299155845 and 0302 is
		/// 2131616962.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F40_EM9350_0301 = 2299155845U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F40_EM9350_0302 = 2131616962U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F40_EM9350_0303 = 151900887U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F40_EM9350_0304 = 3221831835U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F40_EM9350_0305 = 527872096U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9350_0560 = 2647582365U;
	}
}
