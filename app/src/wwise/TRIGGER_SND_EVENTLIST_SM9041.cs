/*
 * Holds the SM9041 door trigger IDs as uint constants: the twenty shared door IDs with the same
 * values as SM9012_2 and SM9038, one unlock ID, and six older IDs marked Obsolete. References to
 * the obsolete ones still compile but raise a compiler warning carrying the removal message.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9041 : TRIGGER_BASE
		{
			/// <summary>
			/// Each SND_DF_SM_DOOR_* value in this class equals the one under the same name in
			/// SM9012_1, so either class yields the same ID for those names.
			/// </summary>
			public const System.UInt32 SND_DF_SM_DOOR_LOCKED = 1944120582U;
			public const System.UInt32 SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
			public const System.UInt32 SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
			public const System.UInt32 SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
			public const System.UInt32 SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
			public const System.UInt32 SND_DF_SM_DOOR_KNOCK_M = 803933643U;
			public const System.UInt32 SND_DF_SM_DOOR_KNOCK_S = 823571604U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
			public const System.UInt32 SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
			public const System.UInt32 SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
			public const System.UInt32 SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
			/// <summary>
			/// Among these lists, only this class declares an unlock ID.
			/// </summary>
			public const System.UInt32 SND_FSM_SM_SE_DOOR_UNLOCK = 2477872015U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
			/// <summary>
			/// The six obsolete entries below name SM0001 or generic door openings rather than
			/// SM9041, and each has a value not repeated elsewhere in this class.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_FSM_SM0001_DOOR_KNOCK = 2715061636U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM0001_DOOR_CREAK_OPEN_THE_FIRST_DOOR = 2327150983U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM0001_DOOR_OPEN_THE_FIRST_DOOR = 3740408720U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 1077089889U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM_SE_DOOR_FATHER_HANDS_OPEN = 4158338879U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM_SE_DOOR_FATHER_KICK_OPEN = 3262627123U;
		}
}
