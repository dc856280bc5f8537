namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1919 : TRIGGER_BASE {
		/// <summary>
		/// SND_DF_SM_DOOR_LOCKED_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894;
		/// <summary>
		/// SND_DF_SM_DOOR_LOCKED_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081;
		/// <summary>
		/// SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406;
	}	// TRIGGER_SND_EVENTLIST_SM1919
}	// namespace app.wwise
