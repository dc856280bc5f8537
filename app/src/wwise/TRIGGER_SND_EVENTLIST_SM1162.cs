/*
 * One active pendulum-swing ID, which has the same value in TRIGGER_SND_EVENTLIST_SM1465, plus an
 * Obsolete panel ID.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1162 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM1162_PANEL_SWAY_HIT = 346653008u;
	}
}
