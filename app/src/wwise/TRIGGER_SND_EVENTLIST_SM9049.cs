/*
 * Holds the SM9049 underfloor lid trigger IDs as uint constants; five lid IDs are current, and
 * seven entries, including older DOOR-named ones and TEST_TRIG, are marked Obsolete for removal.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9049 : TRIGGER_BASE
		{
			/// <summary>
			/// The current set has separate OPEN_A and OPEN_END IDs but a single CLOSE; the split
			/// CLOSE_A and CLOSE_END pair exists only among the obsolete entries.
			/// </summary>
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_OPEN_A = 236707335U;
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_OPEN_END = 1834627165U;
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_CLOSE = 3728086259U;
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_CREAK = 2663860391U;
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_CANT_OPEN = 3354802211U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_CLOSE_A = 1934871838U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_LID_CLOSE_END = 905680222U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM_SE_UNDERFLOOR_DOOR_OPEN = 2052579245U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM_SE_UNDERFLOOR_DOOR_CLOSE = 1132793298U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_DOOR_OPEN = 2875314086U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9049_SE_UNDERFLOOR_DOOR_CLOSE = 610548018U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 TEST_TRIG = 2701046043U;
		}
}
