/*
 * Lists the SM9039 rope trigger IDs and two EFF_START entries as uint constants; the rope burn ID
 * and TEST_TRIG are marked Obsolete for removal.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9039 : TRIGGER_BASE
		{
			public const System.UInt32 SND_MOT_SM9039_SE_ROPE_CUT = 2938984720U;
			public const System.UInt32 EFF_START_4AC6D2A9CEA249CB88EF07864494E051 = 3014730881U;
			public const System.UInt32 EFF_START_A624E2F86BAB43B494E5D3CC6E8389D1 = 800233317U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_FSM_SM9039_SE_ROPE_BURN = 2853107064U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 TEST_TRIG = 2701046043U;
		}
}
