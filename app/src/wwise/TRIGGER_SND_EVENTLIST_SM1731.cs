/*
 * Holds one touch-panel push trigger ID and the obsolete TEST_TRIG.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７３１ 補足７
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1731.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1731 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_TOUCHPANEL_PUSH = 4003335819;
		/// <summary>
		/// It carries the same value and Obsolete mark as TEST_TRIG in SM1722, SM1733 and SM1754.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
