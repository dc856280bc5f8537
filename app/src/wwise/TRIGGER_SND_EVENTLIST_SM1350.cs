/*
 * One active EFF_STOP_ trigger ID, and the Obsolete TEST_TRIG shared with other classes.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1350 : TRIGGER_BASE
	{
		public const uint EFF_STOP_EED731A709EB425588B4F8E42FF0C183 = 755256532u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
