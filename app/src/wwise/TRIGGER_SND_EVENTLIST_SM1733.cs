/*
 * Defines trap trigger IDs for this room: start, swing, end and player-hit motion IDs, one FSM
 * warning ID, and the obsolete TEST_TRIG.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７３３ 仲間６
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1733.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1733 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1733_SE_TRAP_START = 3622684300;
		public const uint SND_MOT_SM1733_SE_TRAP_SWING = 3290099213;
		public const uint SND_MOT_SM1733_SE_TRAP_END = 2159200751;
		public const uint SND_MOT_SM1733_SE_TRAP_HIT_TO_PL = 1277863609;
		/// <summary>
		/// This is the only FSM-prefixed trap entry; the other four trap IDs use the MOT prefix.
		/// </summary>
		public const uint SND_FSM_SM1733_SE_TRAP_BE_AWARE_ITS_COMING = 1257244645;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
