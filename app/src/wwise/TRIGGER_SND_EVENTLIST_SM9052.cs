/*
 * Mirrors SM9051's layout for SM9052: the sawing ID 928561024 is the same, but its three
 * BREAK_WALL IDs and the obsolete WALL_BREAK ID have values of their own.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9052 : TRIGGER_BASE
		{
			public const System.UInt32 SND_MOT_SM_SE_SAWED_BY_EM = 928561024U;
			public const System.UInt32 SND_MOT_SM9052_BREAK_WALL_1 = 672220545U;
			public const System.UInt32 SND_MOT_SM9052_BREAK_WALL_2 = 2006398197U;
			public const System.UInt32 SND_MOT_SM9052_BREAK_WALL_3 = 1914227505U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9052_SE_WALL_BREAK = 3902040650U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 TEST_TRIG = 2701046043U;
		}
}
