/*
 * Drawer sound trigger IDs as uint constants: three current ones for open, close and can't-open,
 * and five kept under Obsolete.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0490 : TRIGGER_BASE {
		/// <summary>
		/// These three share names and values with the current drawer entries in
		/// TRIGGER_SND_EVENTLIST_SM0578, so a changed value must change in both to keep them equal.
		/// </summary>
		public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244;
		public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922;
		public const uint SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_DRAWER_OPEN = 3681588690;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_DRAWER_CLOSE = 2220850460;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0490_DRAWER_OPEN = 3653854170;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0490_DRAWER_CLOSE = 664568544;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}
}
