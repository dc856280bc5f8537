/*
 * Lists trigger IDs for effect start and stop, where the EFF_START and EFF_STOP pair shares one
 * suffix. The three constants marked Obsolete still compile but draw a warning at each use.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1756: TRIGGER_BASE {
		public const uint EFF_START_50C7588D20D5401C84D99CFBA27E21EB = 1201263645u;
		public const uint EFF_STOP_50C7588D20D5401C84D99CFBA27E21EB = 3875052806u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint _EFF_START_E97C7046BBBA40E79532066E33973406 = 3112568736u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint EFF_START_E97C7046BBBA40E79532066E33973406 = 1224503610u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
