/*
 * Lists the positional door trigger IDs used with SM9041 as uint constants in two matching sets of
 * eleven, one ending POSITION_A and one POSITION_B. The numbers are identical to SM9012_1_BASIC
 * and SM9012_2_BASIC, so any of the three classes yields the same ID for a given name.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9041_BASIC : TRIGGER_BASE
		{
			public const System.UInt32 SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172U;
			/// <summary>
			/// The auto-close group has four variants per side (CREAK_SHORT, CREAK_LONG, plain and
			/// SOFT), while the non-positional door lists have no SOFT entry.
			/// </summary>
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329U;
			public const System.UInt32 SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481U;
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926U;
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945U;
			/// <summary>
			/// 467229781 for the B soft close differs from 1430540343 for A, so swapping the suffix
			/// changes the ID sent.
			/// </summary>
			public const System.UInt32 SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781U;
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546U;
		}
}
