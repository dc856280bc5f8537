/*
 * Holds four door creak trigger IDs for positions A and B and keeps the whole plain door set as
 * Obsolete constants. The obsolete ones still compile, with a warning, and their values match the
 * live ones in the SM1755 list, so code that moves to another list keeps the same IDs.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1767: TRIGGER_BASE {
		/// <summary>
		/// These four values equal the same-named constants in the SM1755_BASIC list.
		/// </summary>
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u;
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u;
		public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u;
		public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u;
		/// <summary>
		/// Unlike the POSITION constants above, this unsuffixed CREAK_SLOW carries a different
		/// value, 351620461 against 2240940156 for position A, so the two names are not
		/// interchangeable.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
		/// <summary>
		/// This lock auto-open ID differs from the SM1768 constant of the same pattern, 3181697221
		/// against 529986912, so each list keeps its own value.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM1767_SE_DOOR_LOCK_AUTO_OPEN = 3181697221u;
	}
}
