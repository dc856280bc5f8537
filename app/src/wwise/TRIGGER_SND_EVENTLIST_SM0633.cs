/*
 * Holds the pendulum-swing trigger ID, equal to the one in TRIGGER_SND_EVENTLIST_SM0562, and an
 * obsolete test trigger.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0633 : TRIGGER_BASE {
		public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
