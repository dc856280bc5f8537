/*
 * One fan loop trigger ID, plus the Obsolete TEST_TRIG, whose value is the same in every class
 * that declares it.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1515 : TRIGGER_BASE
	{
		public const uint SND_GN_SM1515_SE_CIRCULATION_FAN_LP = 1690078609u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
