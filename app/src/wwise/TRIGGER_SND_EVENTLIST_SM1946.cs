namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1946 : TRIGGER_BASE {
		/// <summary>
		/// SND_AUTO_SM1946_MOLD_FLOWING_A
		/// </summary>
		public const uint SND_AUTO_SM1946_MOLD_FLOWING_A = 3067653181;
		/// <summary>
		/// SND_AUTO_STOP_SM1946_MOLD_FLOWING_A
		/// </summary>
		public const uint SND_AUTO_STOP_SM1946_MOLD_FLOWING_A = 4248347447;
	}	// TRIGGER_SND_EVENTLIST_SM1946
}	// namespace app.wwise
