/*
 * Bed slide trigger IDs: A and B, their POS_A and POS_B variants, and an end ID, each with its own
 * value.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1396 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1396_SE_BED_SLIDE_A = 3891426380u;

		public const uint SND_MOT_SM1396_SE_BED_SLIDE_B = 2679121711u;

		public const uint SND_MOT_SM1396_SE_BED_SLIDE_END = 459764238u;

		public const uint SND_MOT_SM1396_SE_BED_SLIDE_POS_A = 1632157322u;

		public const uint SND_MOT_SM1396_SE_BED_SLIDE_POS_B = 3535502119u;

		/// <summary>
		/// The Obsolete SND_AUTO_ end ID has a different value from the active SND_MOT_ end ID
		/// above.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM1396_SE_BED_SLIDE_END = 2081861076u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
