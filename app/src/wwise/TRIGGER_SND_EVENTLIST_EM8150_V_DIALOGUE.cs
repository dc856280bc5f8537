/*
 * Collects dialogue-line trigger IDs. The class name carries EM8150 and each constant name carries
 * C35_EM3050, and callers write both exactly as given. Active lines run from 0430 to 0610, with
 * 0505 between 0500 and 0510, then a 5100 to 5280 block that skips 5130, 5150 and 5170. The nine
 * entries at the end carry Obsolete, so code that names them still builds but gets a warning.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM8150_V_DIALOGUE : TRIGGER_BASE
	{
		/// <summary>
		/// The numbers in the names mostly step by ten but are only labels. The uint values follow
		/// no such order, so code cannot compute one line's ID from another's.
		/// </summary>
		public const uint SND_MSG_C35_EM3050_0430 = 2133899915U;

		public const uint SND_MSG_C35_EM3050_0440 = 153775418U;

		public const uint SND_MSG_C35_EM3050_0450 = 237658871U;

		public const uint SND_MSG_C35_EM3050_0460 = 2179471503U;

		public const uint SND_MSG_C35_EM3050_0470 = 3938508891U;

		public const uint SND_MSG_C35_EM3050_0480 = 1380790870U;

		public const uint SND_MSG_C35_EM3050_0490 = 2183146305U;

		public const uint SND_MSG_C35_EM3050_0500 = 2883571144U;

		public const uint SND_MSG_C35_EM3050_0505 = 397048317U;

		public const uint SND_MSG_C35_EM3050_0510 = 1039941803U;

		public const uint SND_MSG_C35_EM3050_0520 = 1624560723U;

		public const uint SND_MSG_C35_EM3050_0530 = 997998544U;

		public const uint SND_MSG_C35_EM3050_0540 = 2173115207U;

		public const uint SND_MSG_C35_EM3050_0550 = 472438184U;

		public const uint SND_MSG_C35_EM3050_0560 = 3101873519U;

		public const uint SND_MSG_C35_EM3050_0570 = 2303984146U;

		public const uint SND_MSG_C35_EM3050_0580 = 698503102U;

		public const uint SND_MSG_C35_EM3050_0590 = 371658371U;

		public const uint SND_MSG_C35_EM3050_0600 = 16284291U;

		public const uint SND_MSG_C35_EM3050_0610 = 4047077097U;

		/// <summary>
		/// The 5100 block follows 0610 directly; 0620 to 0650 exist only as Obsolete entries at the
		/// end.
		/// </summary>
		public const uint SND_MSG_C35_EM3050_5100 = 804615761U;

		public const uint SND_MSG_C35_EM3050_5110 = 4133549405U;

		public const uint SND_MSG_C35_EM3050_5120 = 2938353326U;

		public const uint SND_MSG_C35_EM3050_5140 = 2579388575U;

		public const uint SND_MSG_C35_EM3050_5160 = 3175405343U;

		public const uint SND_MSG_C35_EM3050_5180 = 2033252159U;

		public const uint SND_MSG_C35_EM3050_5190 = 110464859U;

		public const uint SND_MSG_C35_EM3050_5200 = 1738384730U;

		public const uint SND_MSG_C35_EM3050_5210 = 2171299680U;

		public const uint SND_MSG_C35_EM3050_5220 = 1531518489U;

		public const uint SND_MSG_C35_EM3050_5230 = 4283939554U;

		public const uint SND_MSG_C35_EM3050_5240 = 3431156926U;

		public const uint SND_MSG_C35_EM3050_5250 = 3851315089U;

		public const uint SND_MSG_C35_EM3050_5260 = 4136695961U;

		public const uint SND_MSG_C35_EM3050_5270 = 3591779388U;

		public const uint SND_MSG_C35_EM3050_5280 = 650009669U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0620 = 2950690940U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0630 = 1097811588U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0640 = 3004641649U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0650 = 1419815656U;

		/// <summary>
		/// 0210, 0390 and 0421 to 0423 fall outside the active 0430 to 0610 range, and each is
		/// marked for deletion.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0210 = 2843502803U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0390 = 319831825U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0421 = 1420063303U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0422 = 2340406139U;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3050_0423 = 2483829290U;
	}
}
