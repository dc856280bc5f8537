/*
 * Holds three trigger IDs, named for a cake candle, an effect start and a bomb timer, plus an
 * obsolete TEST_TRIG that compiles with a warning.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1779: TRIGGER_BASE {
		public const uint SND_MOT_SM1779_SE_CAKE_CANDLE_IN = 3408974041u;
		public const uint EFF_START_949423A1D1834F83994864D49392E28F = 3434967163u;
		public const uint SND_FSM_SM1779_SE_BOMB_TIME_TEMPORARY_LP = 167140861u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
