/*
 * Supplies SM9048 wall trigger IDs as uint constants, numbered by wall 1 to 4 and by part P1 to P4
 * with IMP and COLLAPSE variants, plus a creak, a shovel impact and one EFF_START entry; only
 * TEST_TRIG is marked Obsolete.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9048 : TRIGGER_BASE
		{
			/// <summary>
			/// Not every wall has every part or both variants: wall 1 has IMP only for P1, wall 2
			/// has both for P1, wall 3 has no IMP, and wall 4 has IMP for P1 and P2, so there is no
			/// full wall-by-part grid.
			/// </summary>
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_1_P1_IMP = 767875893U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_1_P2_COLLAPSE = 2542035458U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_1_P3_COLLAPSE = 1138343394U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_1_P4_COLLAPSE = 3521090436U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_2_P1_COLLAPSE = 1029118874U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_2_P1_IMP = 2143419276U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_2_P2_COLLAPSE = 3522298679U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_2_P3_COLLAPSE = 134482664U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_3_P1_COLLAPSE = 1192166919U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_3_P2_COLLAPSE = 4176517112U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_3_P3_COLLAPSE = 1448356110U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_3_P4_COLLAPSE = 2288400175U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_4_P1_IMP = 2542303800U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_4_P2_COLLAPSE = 2256681796U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_4_P2_IMP = 172825642U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_4_P3_COLLAPSE = 2825846204U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_BREAK_CREAK = 3556988759U;
			public const System.UInt32 SND_MOT_SM9048_SE_WALL_4_P1_IMP_SHOVEL = 3666877961U;
			public const System.UInt32 EFF_START_C8BDD42CCA0E4A099CDDD6897C1CB495 = 310979497U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 TEST_TRIG = 2701046043U;
		}
}
