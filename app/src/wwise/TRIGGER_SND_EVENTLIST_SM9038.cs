/*
 * Provides the SM9038 door trigger IDs as twenty uint constants with the same names and values as
 * SM9012_2, so the two classes give the same number for every name they declare.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9038 : TRIGGER_BASE
		{
			public const System.UInt32 SND_DF_SM_DOOR_LOCKED = 1944120582U;
			/// <summary>
			/// Values over 2147483647, such as 3486367287 here, need uint; stored unchecked into an
			/// int this one would read as -808600009.
			/// </summary>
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
			/// The AUTO_CLOSE IDs 92760880, 3113391466 and 3202476789 are the same numbers used
			/// under these names in SM9012_1, SM9012_2 and SM9041.
			/// </summary>
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
		}
}
