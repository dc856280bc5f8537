//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM3000_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds uint constants naming the triggers of the CHP1 EM3000 SE list. Because the class is
	/// internal, only code in its own assembly can read these constants through the class name.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM3000_SE : TRIGGER_BASE
	{
		/// <summary>
		/// The type is uint because values such as 3915599372 are larger than int.MaxValue
		/// (2147483647). Forcing one into an int needs an unchecked cast, which turns it into
		/// -379367924.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_KICK = 3915599372;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_PUNCH = 1654236236;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_BODY_GRAB_L = 2029548414;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_BODY_HAND_CATCH_L = 774340707;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_WHOOSH_RUB_CLOTH = 824868564;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_WHOOSH_SWING_ARM_R = 86687014;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_WHOOSH_SWING_LEG_R = 4250910010;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_FS_NORMAL_WALK_R = 3659241409;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_FS_NORMAL_WALK_L = 2410701979;
		/// <summary>
		/// Referencing an Obsolete member compiles but raises a warning with this message, which
		/// says the trigger ID is due to be deleted. The constant still holds its value.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_FS_NORMAL_WALK_MT_WOOD_R = 2358645426;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_FS_NORMAL_WALK_MT_WOOD_L = 305390349;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_BODY_GRAB_R = 1549248798;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_BODY_HAND_CATCH_R = 2400049135;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_CATCH = 3939656495;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_IMPACT_HIT1_2CH = 3371839363;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_IMPACT_HIT2_2CH = 2743995343;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_CATCH = 2505780516;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_KICK = 771274903;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_MVMT_PUNCH = 1918463666;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_WHOOSH_KICK_2CH = 285881891;
		public const uint SND_MOT_EVENT_CHP1_EM3000_SE_WHOOSH_PUNCH_2CH = 1953793877;
		/// <summary>
		/// The same name and value, 3064399221, also appear in
		/// TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM3000_V. Each copy is reached through its own class,
		/// so the two never clash, and deleting one leaves the other usable.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BEATING_UP = 3064399221;
	}
}
