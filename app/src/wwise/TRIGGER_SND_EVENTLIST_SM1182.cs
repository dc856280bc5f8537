/*
 * Holds break and physics-part trigger IDs: one break ID plus active collide and slide pairs
 * numbered 0 through 5. The Obsolete block repeats these pairs with two-digit suffixes 00 to 05,
 * and also has an unsuffixed pair. Each of those fields has a different value, so a name ending _4
 * and one ending _04 are separate IDs. All values are const and are inlined into callers at build
 * time.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1182 : TRIGGER_BASE
	{
		/// <summary>
		/// Has the same value as SND_DF_SM_SE_BREAK in TRIGGER_SND_EVENTLIST_SM1205, and as the
		/// Obsolete field of that name in TRIGGER_SND_EVENTLIST_SM1253.
		/// </summary>
		public const uint SND_DF_SM_SE_BREAK = 2588460047u;

		/// <summary>
		/// The active pairs are declared in the order 4, 5, 0, 1, 2, 3. Order has no effect, since
		/// each value is fixed by its own declaration.
		/// </summary>
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_4 = 2530982297u;

		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_4 = 3628883682u;

		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_5 = 1106540358u;

		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_5 = 4143627498u;

		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_0 = 1333148252u;

		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_0 = 3184921859u;

		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_1 = 3318841435u;

		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_1 = 4173706789u;

		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_2 = 4214670020u;

		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_2 = 1933841560u;

		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_3 = 3539773421u;

		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_3 = 1184059508u;

		/// <summary>
		/// These two names end in a bare underscore and stand apart from the numbered pairs, with
		/// values of their own.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_ = 3095867159u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_ = 22825867u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_04 = 1321663731u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_04 = 3862972996u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_05 = 30655652u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_05 = 3286387384u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_00 = 3105132859u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_00 = 2289241806u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_01 = 3609909701u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_01 = 334381722u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_02 = 1161968903u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_02 = 4147116350u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_03 = 1789974075u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_03 = 751904485u;
	}
}
