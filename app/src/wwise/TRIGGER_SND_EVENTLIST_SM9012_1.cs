/*
 * Holds the door sound trigger IDs for SM9012_1 as compile-time uint constants that callers read
 * by name, and adds nothing else to TRIGGER_BASE. Because they are const, each use copies the
 * number into the calling code at compile time, so a changed value reaches callers only when they
 * are rebuilt.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9012_1 : TRIGGER_BASE
		{
			/// <summary>
			/// The SND_DF_SM_DOOR_* values here are the same numbers as under the same names in
			/// SM9012_2, SM9038 and SM9041, so editing one copy alone makes the lists disagree.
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
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
			/// <summary>
			/// Only this list and SM9012_UNIQUE declare this ID, and both give it the value
			/// 1771024391.
			/// </summary>
			public const System.UInt32 SND_FSM_SM9012_SE_LVD_DOOR_AUTO_CLOSE = 1771024391U;
		}
}
