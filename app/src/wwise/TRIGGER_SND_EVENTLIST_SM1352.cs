/*
 * Chain swing and collide IDs; the chain swing value also appears, marked Obsolete, in SM1465.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1352 : TRIGGER_BASE
	{
		public const uint SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176u;

		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
