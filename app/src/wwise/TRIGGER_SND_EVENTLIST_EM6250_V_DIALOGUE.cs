/*
 * Gathers the uint trigger IDs for EM6250 dialogue lines. Only the first three are unmarked, and
 * every later one carries Obsolete, so code that refers to them still builds but gets a warning.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM6250_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_F00_EM6250_0400 = 915827800U;

		public const uint SND_MSG_F00_EM6250_0420 = 1466188291U;

		public const uint SND_MSG_F00_EM6250_0440 = 100423101U;

		/// <summary>
		/// The Obsolete entries are grouped after the active ones rather than sorted by number, so
		/// 0410 and 0430 come after 0600. Declaration order has no effect on const lookup.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0500 = 813280776U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0510 = 3856410431U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0520 = 87525975U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0600 = 432621291U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0410 = 2472229307U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0430 = 2247739433U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0570 = 3398406827U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM6250_0590 = 3299929825U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM6250_0400 = 3254421007U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM6250_0500 = 1555954155U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM6250_0600 = 667815999U;
	}
}
