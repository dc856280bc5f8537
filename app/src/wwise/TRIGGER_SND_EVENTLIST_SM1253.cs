/*
 * Only the slide and collide IDs here are active; every other field is Obsolete. The Obsolete set
 * covers a break ID, a falldown ID and a roll ID, collide, roll and slide IDs for parts P001
 * through P007, and part falldown IDs. All are const uint values, so they are compiled into any
 * caller, and a change here reaches callers only after they are rebuilt.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1253 : TRIGGER_BASE
	{
		/// <summary>
		/// SND_PHY_SM_SE_SLIDE_S and SND_PHY_SM_SE_COLLIDE_S hold the same values as in SM1196 and
		/// SM1310. COLLIDE_S also matches SM1352 and SM1401.
		/// </summary>
		public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;

		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;

		/// <summary>
		/// This break ID has the value that is active in SM1182 and SM1205, but it is Obsolete in
		/// this class.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_SE_BREAK = 2588460047u;

		/// <summary>
		/// The name refers to SM0357, but the field is declared here and has a value of its own.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_TEST_SM0357_SE_MANEQUIN_PARTS_COLLIDE_L = 3302483041u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_FALLDOWN = 1238452300u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;

		/// <summary>
		/// From here, parts P001 to P007 each get a collide, a roll and a slide ID, in that order,
		/// with a distinct value for each field.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P001 = 1229900084u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P001 = 85387076u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P001 = 3998698841u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P002 = 2057185026u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P002 = 2633938665u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P002 = 255270326u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P003 = 1354543302u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P003 = 3208606268u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P003 = 111819376u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P004 = 3362623794u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P004 = 4055171689u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P004 = 1466267149u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P005 = 1433029525u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P005 = 958665498u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P005 = 326635205u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P006 = 2177651603u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P006 = 2681086924u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P006 = 24559512u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P007 = 3330233698u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P007 = 1441975551u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P007 = 1662604125u;

		/// <summary>
		/// Part falldown IDs are listed for P001 to P004, P006 and P007.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P001 = 1206582335u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P002 = 296953667u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P003 = 1179912060u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P004 = 3877987322u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P006 = 3526425571u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P007 = 2450780044u;
	}
}
