//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_PL0000_SE_ES.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds the CHP3_1 PL0000 SE ES trigger IDs: seventeen current constants followed by
	/// twenty-three Obsolete ones. Many of the Obsolete ones are older names for the same
	/// window-frame touches and carry different values.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_PL0000_SE_ES : TRIGGER_BASE
	{
		/// <summary>
		/// This name and its value, 194639573, also appear in
		/// TRIGGER_SND_EVENTLIST_EVENT_CHP3_2_PL0000_SE_ES, where that copy is Obsolete. This copy
		/// is not, so callers that reach it through this class get no warning.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_1_PL_SE_WALL_HIT = 194639573;
		public const uint SND_MOT_EVENT_CHP3_1_PL0000_CAR_THROW = 1694324398;
		/// <summary>
		/// SND_MOT_03E03_00_PL0000_SHOT, value 1760163276, is also shared with the CHP3_2 PL0000
		/// list: it is current here and Obsolete there.
		/// </summary>
		public const uint SND_MOT_03E03_00_PL0000_SHOT = 1760163276;
		public const uint SND_MOT_C03E00_02_PL0000_CHAIR_SHAKE = 3101673470;
		public const uint SND_MOT_C03E02_02_PL0000_CHAIR_KICK = 2392435110;
		/// <summary>
		/// 2644609 would also fit in an int. Others in this class, such as 4266789868, are above
		/// 2147483647 and would not, so the shared type for all of them is uint.
		/// </summary>
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_LARGE_MVMT_WANT_SOMETHING = 2644609;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_MVMT = 40437006;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_01_HARD = 1834980293;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_02 = 315038075;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_03_HARD = 2590159173;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_04 = 319019237;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_05_HARD = 862206485;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_06 = 3577713506;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_07 = 4266789868;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_08 = 2600781494;
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_09 = 3587357010;
		/// <summary>
		/// The tenth touch uses the SND_AUTO_ prefix instead of SND_MOT_, so matching names on
		/// SND_MOT_ alone would skip it.
		/// </summary>
		public const uint SND_AUTO_C03E01_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_10 = 488113747;
		/// <summary>
		/// Every constant from here to the end of the class is Obsolete. Referencing any of them
		/// still compiles, with a warning, so they stay usable while present.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E00_02_PL0000_CHAIR_SHAKE_01 = 1434701154;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E00_02_PL0000_CHAIR_DOWN_01 = 2421272177;
		/// <summary>
		/// These WINDOW_FRAME_TOUCH IDs without the C03E01 part parallel the current ones above but
		/// hold different values. TOUCH_01_HARD is 2592585314 here and 1834980293 above, so moving
		/// a caller to the current name changes the ID it sends.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_01_HARD = 2592585314;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_02 = 1555587178;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_03_HARD = 3858980311;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_04 = 3241503736;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_05_HARD = 2708871830;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_06 = 3393743437;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_07 = 27833240;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_08 = 1508463524;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_09 = 46631069;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_PL0000_SE_MEET_DAVE_WINDOW_FRAME_TOUCH_10 = 926700136;
		/// <summary>
		/// The WOOD_FRAME_TOUCH series, 01 to 09, has no current counterpart in this class.
		/// Dropping these constants leaves no replacement name to switch to.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_01 = 1362304424;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_02 = 4145714822;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_03 = 401059315;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_04 = 1734738249;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_05 = 783756834;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_06 = 2405610829;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_07 = 3979280793;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_08 = 4045722766;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_C03E01_PL0000_SE_MEET_DAVE_WOOD_FRAME_TOUCH_09 = 272154186;
		/// <summary>
		/// This ID differs from the current SND_MOT_EVENT_CHP3_1_PL_SE_WALL_HIT at the top of the
		/// class: 4200298935 against 194639573.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EVENT_CHP3_PL_SE_WALL_HIT = 4200298935;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
