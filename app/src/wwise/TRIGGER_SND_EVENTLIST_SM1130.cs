/*
 * Holds box open and close trigger IDs. TEST_TRIG is Obsolete and shares its value with the
 * TEST_TRIG of several other event-list classes.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1130 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1130_SE_BOX_OPEN = 585300068u;

		public const uint SND_MOT_SM1130_SE_BOX_CLOSE = 1319651383u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
