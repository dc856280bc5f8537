/*
 * Lists the SM9013 switch trigger IDs as uint constants; only SND_MOT_SM_SE_SWITCH_ON is current,
 * and the other four are marked Obsolete for removal.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9013 : TRIGGER_BASE
		{
			public const System.UInt32 SND_MOT_SM_SE_SWITCH_ON = 2689357948U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM_SE_SWITCH_RELEASE = 1743013349U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9013_SE_SWITCH_ON = 2320807490U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9013_SE_SWITCH_RELEASE = 423935163U;
			/// <summary>
			/// TEST_TRIG has the value 2701046043 in every list here that declares it.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 TEST_TRIG = 2701046043U;
		}
}
