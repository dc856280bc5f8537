/*
 * Holds gas stove trigger IDs, including three player attempt variants, A to C, and a loop. The
 * obsolete FSM and MOT TURN_ON_FIRE_LP names differ from each other in value, so neither stands in
 * for the other, and both compile with a warning.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1790: TRIGGER_BASE {
		public const uint SND_FSM_SM1790_GAS_STOVE_TURN_ON_FIRE = 1342119627u;
		public const uint SND_MOT_SM1790_SE_GAS_STOVE_TURN_ON = 3243107511u;
		public const uint SND_FSM_SM1790_SE_STOVE_PL_TRY_TO_TURN_ON_A = 2414480737u;
		public const uint SND_FSM_SM1790_SE_STOVE_PL_TRY_TO_TURN_ON_B = 2861091761u;
		public const uint SND_FSM_SM1790_SE_STOVE_PL_TRY_TO_TURN_ON_C = 4099859057u;
		public const uint SND_FSM_SM1790_SE_GAS_STOVE_LP = 1407043742u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM1790_GAS_STOVE_TURN_ON_FIRE_LP = 1003904751u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1790_GAS_STOVE_TURN_ON_FIRE_LP = 1231084179u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
