/*
 * Lists SM9051 wall-break trigger IDs as uint constants: three numbered BREAK_WALL entries plus a
 * sawing ID shared in value with SM9052; the single WALL_BREAK ID and TEST_TRIG are Obsolete.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9051 : TRIGGER_BASE
		{
			public const System.UInt32 SND_MOT_SM_SE_SAWED_BY_EM = 928561024U;
			public const System.UInt32 SND_MOT_SM9051_BREAK_WALL_1 = 3961362702U;
			public const System.UInt32 SND_MOT_SM9051_BREAK_WALL_2 = 3593694250U;
			public const System.UInt32 SND_MOT_SM9051_BREAK_WALL_3 = 1563868889U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9051_SE_WALL_BREAK = 803669817U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 TEST_TRIG = 2701046043U;
		}
}
