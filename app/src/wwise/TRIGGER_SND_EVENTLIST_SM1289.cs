/*
 * One active SND_MOT_SM1289_SE_STRECHER_COLLIDE ID, plus the shared Obsolete TEST_TRIG.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1289 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1289_SE_STRECHER_COLLIDE = 3281593857u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
