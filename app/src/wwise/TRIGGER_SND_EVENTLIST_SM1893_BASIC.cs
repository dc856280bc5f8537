namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1893_BASIC : TRIGGER_BASE {
		/// <summary>
		/// SE_DF_SM1893_DOOR_LOCKED_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894;
		/// <summary>
		/// SE_DF_SM1893_DOOR_CREAK_FAST_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541;
		/// <summary>
		/// SE_DF_SM1893_DOOR_CREAK_SLOW_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156;
		/// <summary>
		/// SE_DF_SM1893_DOOR_CREAK_STOP_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665;
		/// <summary>
		/// SE_DF_SM1893_DOOR_OPEN_KNOB_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469;
		/// <summary>
		/// SE_DF_SM1893_DOOR_OPEN_SLOW_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_SOFT_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343;
		/// <summary>
		/// SE_DF_SM1893_DOOR_OPEN_LOCK_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329;
		/// <summary>
		/// SE_DF_SM1893_DOOR_LOCKED_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081;
		/// <summary>
		/// SE_DF_SM1893_DOOR_CREAK_FAST_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129;
		/// <summary>
		/// SE_DF_SM1893_DOOR_CREAK_SLOW_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481;
		/// <summary>
		/// SE_DF_SM1893_DOOR_CREAK_STOP_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773;
		/// <summary>
		/// SE_DF_SM1893_DOOR_OPEN_KNOB_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023;
		/// <summary>
		/// SE_DF_SM1893_DOOR_OPEN_SLOW_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945;
		/// <summary>
		/// SE_DF_SM1893_DOOR_AUTO_CLOSE_SOFT_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781;
		/// <summary>
		/// SE_DF_SM1893_DOOR_OPEN_LOCK_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546;
	}	// TRIGGER_SND_EVENTLIST_SM1893_BASIC
}	// namespace app.wwise
