/*
 * Holds trigger IDs for valve sounds: grab, rotate, break and drop steps with A, B and END
 * variants, plus an open sequence. A larger block of Obsolete constants with numbered steps such
 * as 1ST to 4TH remains, and each of them still compiles but draws a warning.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1772: TRIGGER_BASE {
		/// <summary>
		/// Shares its value with the same-named constant in the SM1762, SM1785, SM1787 and SM1796
		/// lists.
		/// </summary>
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
		/// <summary>
		/// Steps come as A, B and END suffixes; the GRAB and ROTATE groups have all three, while
		/// GRAB_BEFORE_DIE and BREAK skip B.
		/// </summary>
		public const uint SND_MOT_SM1772_SE_VALVE_GRAB_A = 3111509988u;
		public const uint SND_MOT_SM1772_SE_VALVE_GRAB_B = 1464080615u;
		public const uint SND_MOT_SM1772_SE_VALVE_GRAB_END = 2510760073u;
		public const uint SND_MOT_SM1772_SE_VALVE_ROTATE_A = 1752374766u;
		public const uint SND_MOT_SM1772_SE_VALVE_ROTATE_B = 156133380u;
		public const uint SND_MOT_SM1772_SE_VALVE_ROTATE_END = 3847482794u;
		public const uint SND_MOT_SM1772_SE_VALVE_GRAB_BEFORE_DIE_A = 1273807653u;
		public const uint SND_MOT_SM1772_SE_VALVE_GRAB_BEFORE_DIE_END = 3949893270u;
		public const uint SND_MOT_SM1772_SE_VALVE_BREAK_A = 2016040150u;
		public const uint SND_MOT_SM1772_SE_VALVE_BREAK_END = 3743724486u;
		public const uint SND_MOT_SM1772_SE_VALVE_DROP = 2024711726u;
		/// <summary>
		/// SND_FSM_SM_SE_ITEM_SET has the same value, 1773160906, in the SM1795 list.
		/// </summary>
		public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906u;
		/// <summary>
		/// The OPEN_GRAB and OPEN_ROTATE groups repeat the A, B and END pattern with their own
		/// values.
		/// </summary>
		public const uint SND_MOT_SM1772_SE_VALVE_OPEN_GRAB_A = 492191929u;
		public const uint SND_MOT_SM1772_SE_VALVE_OPEN_GRAB_B = 810468085u;
		public const uint SND_MOT_SM1772_SE_VALVE_OPEN_GRAB_END = 2328341430u;
		public const uint SND_MOT_SM1772_SE_VALVE_OPEN_ROTATE_A = 4254364906u;
		public const uint SND_MOT_SM1772_SE_VALVE_OPEN_ROTATE_B = 2146482863u;
		public const uint SND_MOT_SM1772_SE_VALVE_OPEN_ROTATE_END = 3873070357u;
		/// <summary>
		/// The obsolete SND_MOT_SM_SE_ and SND_MOT_SM_ constants pair up by step name yet differ in
		/// value; for example, CLOSE_1ST is 3076534677 in one and 2736661840 in the other, so they
		/// cannot replace each other.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_CLOSE_1ST = 3076534677u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_CLOSE_2ND = 1260206725u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_CLOSE_3RD = 1427319655u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_CLOSE_4TH = 4184937575u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_CLOSE_END = 3201701071u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_OPEN_1ST = 2998442966u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_OPEN_2ND = 2666337471u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_OPEN_3RD = 3716481025u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_OPEN_END = 2807617003u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_BREAK_1ST = 2024493991u;
		/// <summary>
		/// SND_MOT_SM_SE_VALVE_BREAK_END (702011211) differs from the live
		/// SND_MOT_SM1772_SE_VALVE_BREAK_END (3743724486), so code still using the obsolete name
		/// gets another ID.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_VALVE_BREAK_END = 702011211u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_CLOSE_1ST = 2736661840u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_CLOSE_2ND = 2425579629u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_CLOSE_3RD = 3164599853u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_CLOSE_4TH = 4061317455u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_CLOSE_END = 769534383u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_OPEN_1ST = 3266401718u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_OPEN_2ND = 2170597067u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_OPEN_3RD = 501518738u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_OPEN_END = 3775784211u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_BREAK_1ST = 2786264503u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VALVE_BREAK_END = 3363493025u;
	}
}
