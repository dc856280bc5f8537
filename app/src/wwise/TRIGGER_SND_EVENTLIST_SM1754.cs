/*
 * Holds this room's TV-event trigger IDs plus the obsolete TEST_TRIG.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// SCSM１７５４観察室（テレビ破壊イベント）
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1754.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1754 : TRIGGER_BASE
	{
		public const uint SND_FSM_SM1754_SE_TV_EXPLOSION = 907300542;
		/// <summary>
		/// This is the only entry with the EFF_START prefix; it is a plain uint constant like the
		/// SND entries.
		/// </summary>
		public const uint EFF_START_FA973CE36B6E40B9AAF85067A6572C58 = 2370834353;
		public const uint SND_FSM_SM1754_SE_LUCASVIDEO = 644210323;
		public const uint SND_FSM_SM1754_SE_TV_ON = 3057563553;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
