/*
 * Lists trigger IDs for a refrigerator object as UInt32 constants: current lower-door open, close
 * and short-open IDs, a door-hold ID and a running loop, then a longer run of older IDs marked
 * Obsolete that still compile with a warning. The constructor sets no state.
 */
using System;

namespace app.wwise{
	/// <summary>
	/// The REFRUGERATIR spelling is part of the constant name, so references have to use it exactly
	/// as written.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0097 : TRIGGER_BASE {
		public const UInt32 SND_MOT_SM_SE_REFRIGERATOR_LOWER_DOOR_OPEN = 4200718106;
		public const UInt32 SND_MOT_SM_SE_REFRIGERATOR_LOWER_DOOR_CLOSE = 2913564503;
		/// <summary>
		/// The running loop's only current ID is this GN one; every FSM running ID further down is
		/// obsolete.
		/// </summary>
		public const UInt32 SND_GN_SM_SE_REFRIGERATOR_RUNNING_LP = 3376138778;
		public const UInt32 SND_MOT_SM_SE_REFRUGERATIR_DOOR_HOLD = 2496751342;
		/// <summary>
		/// The short lower-door open is a separate ID from the regular open, so each fires its own
		/// trigger.
		/// </summary>
		public const UInt32 SND_MOT_SM_SE_REFRIGERATOR_LOWER_DOOR_OPEN_SHORT = 2580077300;
		/// <summary>
		/// Running-loop and upper-door IDs under several naming schemes are all marked for removal;
		/// the upper door has no current ID in this table.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_GN_SE_SM_REFRIGERATOR_RUNNING_LP = 33625526;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_GN_SM_REFRIGERATOR_RUNNING_LP = 2749942767;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM_SE_REFRIGERATOR_RUNNING = 1320440676;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM_SE_REFRIGERATOR_RUNNING_LP = 996092617;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_REFRIGERATOR_UPPER_DOOR_OPEN = 2797086498;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_REFRIGERATOR_UPPER_DOOR_CLOSE = 2023104076;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM0097_REFRIGERATOR_RUNNING_LP = 1298844851;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_FSM_SM_REFRIGERATOR_RUNNING = 2944002779;
		/// <summary>
		/// These lower-door IDs without SE_, and the SM0097 ones below, differ in value from the
		/// current SE_ door IDs, so switching names changes the trigger fired.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_REFRIGERATOR_LOWER_DOOR_OPEN = 3857295735;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_REFRIGERATOR_LOWER_DOOR_CLOSE = 3859513448;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_REFRIGERATOR_UPPER_DOOR_OPEN = 2775591419;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_REFRIGERATOR_UPPER_DOOR_CLOSE = 3457785767;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0097_REFRIGERATOR_LOWER_DOOR_OPEN = 3371734321;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0097_REFRIGERATOR_LOWER_DOOR_CLOSE = 4081504783;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0097_REFRIGERATOR_UPPER_DOOR_OPEN = 4240630507;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM0097_REFRIGERATOR_UPPER_DOOR_CLOSE = 513141279;
		/// <summary>
		/// The constructor is empty; every value here is a compile-time constant and needs no
		/// instance.
		/// </summary>
		public TRIGGER_SND_EVENTLIST_SM0097() {
		}
		
	}
}
