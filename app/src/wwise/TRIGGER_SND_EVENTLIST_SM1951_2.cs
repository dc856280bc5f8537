using System;

namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1951_2 : TRIGGER_BASE {
		/// <summary>
		/// SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469;
		/// <summary>
		/// SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B
		/// </summary>
		public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023;
		/// <summary>
		/// SND_DF_SM_DOOR_OPEN_KNOB
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;
	}	// TRIGGER_SND_EVENTLIST_SM1951_2
}	// namespace app.wwise
