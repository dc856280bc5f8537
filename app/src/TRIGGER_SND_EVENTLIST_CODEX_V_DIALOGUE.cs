/*
 * Holds uint trigger IDs for codex dialogue as constants on a TRIGGER_BASE subclass, with active
 * SND_MSG_ entries first and a block of Obsolete entries after them. No state or methods are
 * declared, so callers only read the names, and the values are inlined at compile time.
 */
namespace app
{
	namespace wwise
	{
		// C42コデックス
		internal class TRIGGER_SND_EVENTLIST_CODEX_V_DIALOGUE : TRIGGER_BASE
		{
			public const uint SND_MSG_C43_PL1050_0720					= 703586894;
			public const uint SND_MSG_F50_EM6050_0535					= 3701107842;
			public const uint SND_MSG_F50_EM6050_0550					= 951365602;
			public const uint SND_MSG_F50_EM6050_0555					= 1385948428;
			public const uint SND_MSG_F50_EM6050_0560					= 1919640931;
			public const uint SND_MSG_F50_EM6050_0590					= 2029920685;
			public const uint SND_MSG_F50_EM6050_0591					= 2157936055;
			public const uint SND_MSG_F50_EM6050_0592					= 896235478;
			public const uint SND_MSG_F50_EM6050_0650					= 1774447193;
			public const uint SND_MSG_F50_EM6050_0629					= 476749079;
			public const uint SND_MSG_F50_EM6050_0652					= 514192798;
			public const uint SND_MSG_F50_EM6050_0653					= 1982791048;
			/// <summary>
			/// Each of the first eight active SND_MSG_ names has an Obsolete SND_AUTO_ twin from
			/// here on that shares its chapter, speaker and number but not its value. The
			/// out-of-order 0629 entry above changes nothing.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_C43_PL1050_0720					= 1383020141;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0535					= 3826464689;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0550					= 3275199451;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0555					= 952367168;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0560					= 3437047114;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0590					= 2149699433;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0591					= 4005845562;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_AUTO_F50_EM6050_0592					= 14697659;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C00_EM9999_0300					= 3735362513;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C00_EM9999_0310					= 1117298382;
			/// <summary>
			/// This STOP_ entry follows its 0310 start entry, and 0320 has one too, but 0300 has
			/// none. All five C00 entries are obsolete, so any use raises a warning.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_STOP_C00_EM9999_0310				= 806072109;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C00_EM9999_0320					= 1304362184;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_STOP_C00_EM9999_0320				= 3104225164;
		}
	}
}
