/*
 * One active break ID, shared by value with SM1182, and an Obsolete SM1205-specific break ID with
 * a different value.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1205 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SE_BREAK = 2588460047u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM1205_SE_BREAK = 3382851499u;
	}
}
