/*
 * Gathers the SM9012 door trigger IDs specific to this object as uint constants, alongside
 * seventeen older door IDs. The first three entries are current; each later one carries an
 * Obsolete attribute whose message marks it for removal, so a reference still compiles but raises
 * a compiler warning. The obsolete values match the same-named constants in SM9012_1, so a caller
 * can switch to that class without changing the ID it sends.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9012_UNIQUE : TRIGGER_BASE
		{
			public const System.UInt32 SND_FSM_SM9012_SE_LVD_DOOR_AUTO_CLOSE = 1771024391U;
			/// <summary>
			/// Among these lists, the two _BY_EM motion IDs are declared only in this class.
			/// </summary>
			public const System.UInt32 SND_MOT_SM_SE_DOOR_OPEN_BY_EM = 1696041740U;
			public const System.UInt32 SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM = 719370212U;
			/// <summary>
			/// Obsolete without the error flag yields warning CS0618 rather than a build error, so
			/// only builds that treat warnings as errors stop on a remaining use.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_LOCKED = 1944120582U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_KNOCK_M = 803933643U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_KNOCK_S = 823571604U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
		}
}
