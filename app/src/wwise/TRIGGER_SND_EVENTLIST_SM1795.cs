/*
 * Holds a lock unlock ID and the shared ITEM_SET ID; the obsolete KEYPICK_LOCK_UNLOCK has another
 * value than the live KEYPICKLOCK_UNLOCK.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1795: TRIGGER_BASE {
		public const uint SND_MOT_SM1795_SE_KEYPICKLOCK_UNLOCK = 2019657891u;
		public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1795_SE_KEYPICK_LOCK_UNLOCK = 743477126u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
