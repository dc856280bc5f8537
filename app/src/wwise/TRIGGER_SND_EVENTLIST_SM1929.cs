using System;

namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1929 : TRIGGER_BASE {
		/// <summary>
		/// SND_MOT_SM1929_SE_TOOLBOX_OPEN
		/// </summary>
		public const uint SND_MOT_SM1929_SE_TOOLBOX_OPEN = 4215397048;
		/// <summary>
		/// SND_FSM_SM_SE_BOX_CANT_OPEN
		/// </summary>
		public const uint SND_FSM_SM_SE_BOX_CANT_OPEN = 2413180346;
		/// <summary>
		/// SND_MOT_SM_SE_KEYPICKBOX_OPEN
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_KEYPICKBOX_OPEN = 642181381;
	}	// TRIGGER_SND_EVENTLIST_SM1929
}	// namespace app.wwise
