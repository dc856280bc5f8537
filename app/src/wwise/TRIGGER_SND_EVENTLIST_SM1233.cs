/*
 * The refrigerator open and close trigger IDs are active; two closet IDs remain only as Obsolete
 * fields.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1233 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1233_SE_REFRIGERATOR_OPEN = 138265987u;

		public const uint SND_MOT_SM1233_SE_REFRIGERATOR_CLOSE = 2989697798u;

		/// <summary>
		/// Any reference to these two closet fields draws an Obsolete warning that marks them as
		/// due for deletion.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0109_SE_CLOSET_CLOSE = 1282051387u;
	}
}
