/*
 * Defines two current trigger IDs, then two marked Obsolete.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0110 : TRIGGER_BASE {
		/// <summary>
		/// These two values are repeated in SM0110_SHORT, so a change here must be matched there to
		/// keep the two classes equal.
		/// </summary>
		public const UInt32 SND_FSM_SM0110_CLOCK_TICK_LP = 1576777391;
		public const UInt32 SND_FSM_STOP_SM0110_CLOCK_TICK_LP = 2404017481;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_AUTO_SM0110_CLOCK_TICK_LP = 3820068917;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_AUTO_STOP_SM0110_CLOCK_TICK_LP = 2596908409;
		public TRIGGER_SND_EVENTLIST_SM0110() {
		}
		
	}
}
