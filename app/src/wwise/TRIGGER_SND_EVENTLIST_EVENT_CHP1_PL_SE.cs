//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP1_PL_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Collects the CHP1 PL SE trigger IDs as uint constants. The names follow no single prefix
	/// (CHP1_EVENT_, SND_MOT_EVENT_, SND_MOT_CHP1_ and SND_MOT_BGM_ all occur), so a prefix alone
	/// does not place a constant in a group.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP1_PL_SE : TRIGGER_BASE
	{
		/// <summary>
		/// Each member is const, so its value is copied into every use at compile time. A changed
		/// value reaches callers only when their code is rebuilt, which for this internal class
		/// means its own assembly.
		/// </summary>
		public const uint CHP1_EVENT_03_WALL_HAND = 95771292;
		public const uint CHP1_EVENT_03_STAB_HAND = 4011302000;
		public const uint CHP1_EVENT_13_TRY_PULL_OUT_SCREW = 2783655592;
		public const uint CHP1_EVENT_14_PULL_SCREW = 1897912896;
		public const uint CHP1_EVENT_14_CUT_ARM = 1419500035;
		public const uint CHP1_EVENT_14_FALLDOWN_HAND = 553149921;
		public const uint CHP1_EVENT_PL_KICK = 3620185069;
		public const uint SND_MOT_EVENT_CHP1_PL_SE_2ND_PULL_AX = 2907638136;
		public const uint SND_MOT_EVENT_CHP1_PL_SE_1ST_PULL_KNIFE = 411821345;
		public const uint SND_MOT_EVENT_CHP1_PL_SE_1ST_WALL_HIT = 3573788559;
		public const uint SND_MOT_EVENT_CHP1_PL_SE_LADDER_BODY_HIT = 3392232805;
		public const uint SND_MOT_EVENT_CHP1_PL0000_LADDER_GETUP = 1390770584;
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6260_BUBLE = 4260516708;
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6260_UNDER_WATER = 658646859;
		/// <summary>
		/// The Obsolete SND_MOT_EVENT_CHP1_PL0000_EM6260_WATER further down holds 641020220, which
		/// differs from both numbered WATER values. Moving a caller to WATER_01 or WATER_02
		/// therefore changes the ID it sends.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6260_WATER_01 = 1063601594;
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6260_WATER_02 = 1858158583;
		public const uint SND_MOT_CHP1_PL_WP1010_SE_PICKUP = 3728079360;
		/// <summary>
		/// Every constant from here to the end of the class is Obsolete. Using one only warns, so
		/// existing references keep building.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_BGM_DEADMAN = 1175961184;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_CHP1_PL_WP1010_SE_MVT_PICKUP = 1724540946;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_PL0000_SE_SM0194_TOUCH = 1024392376;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6260_WATER = 641020220;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6020_BUBLE = 1586261796;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP1_PL0000_EM6020_UNDER_WATER = 186605372;
	}
}
