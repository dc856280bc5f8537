/*
 * Collects the trigger IDs for SM0113: twelve current constants followed by sixteen marked
 * Obsolete, each with a distinct value within the class. Each is a public const UInt32, so callers
 * read it without creating an instance and embed its number when they are built. The empty
 * constructor adds no state.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0113 : TRIGGER_BASE {
		/// <summary>
		/// Values like 3565441282 exceed Int32.MaxValue of 2147483647. Converting such an ID to int
		/// would need an unchecked cast and would give 3565441282 - 4294967296 = -729526014.
		/// </summary>
		public const UInt32 SND_MOT_SM_SE_TELEPHONE_PICKUP = 3565441282;
		public const UInt32 SND_MOT_SM_SE_TELEPHONE_HANGUP = 2684453366;
		public const UInt32 SND_MOT_STOP_SM_SE_TELEPHONE_RINGING_LP = 2471362402;
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_TONE = 2636240280;
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_RINGING = 3686487840;
		public const UInt32 SND_MOT_STOP_SM_SE_TELEHONE_TONE_LP = 2493389203;
		public const UInt32 SND_MOT_SM_SE_TELEPHONE_GRAB = 3094331479;
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_HANGUP_OTHER_SIDE = 402299332;
		public const UInt32 SND_MOT_STOP_SM_SE_TELEHONE_V2_TONE_LP = 1962014329;
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_V2_TONE = 3201639820;
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_DISCONNECTED = 3439601235;
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_DISCONNECTED_BEGIN = 1978406207;
		/// <summary>
		/// Obsolete entries carry only a message, so using them raises a warning, not a build
		/// error. Deleting them breaks any caller that still names them.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM_SE_TELEPHONE_V2_TONE_LP = 3483493241;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_STOP_SM_SE_TELEPHONE_RINGING = 3141472965;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_STOP_SM0113_SE_TELEHONE_TONE_LP = 327559789;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_STOP_SE_RINGING_TELEPHONE_LP_FOR_SHORT_ANIMATION = 3667585389;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_STOP_SM0113_SE_RINGING_TELEPHONE_LP_FOR_SHORT_ANIMATION = 2274076298;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM0113_RINGING_TELEPHONE = 1550412772;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MAR_SE_TELEPHONE_RINGING_LAUNDRY_3_1 = 2792427371;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM_SE_RINGING_TELEPHONE = 2252132524;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM_SE_TELEHONE_TONE_LP = 1377269431;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_PICKUP = 1361512523;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_HANGUP = 2498106165;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_PICKUP = 813965546;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_HANGUP = 1689113357;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0113_PICKUP_TELEPHONE = 4001625852;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0113_HANGUP_TELEPHONE = 163797692;
		/// <summary>
		/// Same value as TEST_TRIG in SM0109, which is also obsolete there.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 TEST_TRIG = 2701046043;
		public TRIGGER_SND_EVENTLIST_SM0113() {
		}
		
	}
}
