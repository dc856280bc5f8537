/*
 * Lists five current trigger IDs, then two marked Obsolete.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0089 : TRIGGER_BASE {
		public const UInt32 SND_MOT_SM0089_BREAK_A = 1885892368;
		public const UInt32 SND_MOT_SM0089_BREAK_B = 1062489196;
		public const UInt32 SND_MOT_SM0089_PARTS_FALL = 550405210;
		public const UInt32 SND_MOT_SM_SE_LADDER_GRAB = 3728601274;
		public const UInt32 SND_MOT_SM_SE_LADDER_FOOT = 2312278851;
		/// <summary>
		/// The WOOD variants are obsolete and hold their own values, distinct from the current
		/// SND_MOT_SM_SE_LADDER_GRAB and SND_MOT_SM_SE_LADDER_FOOT.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_LADDER_WOOD_GRAB = 1857094458;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_MOT_SM_SE_LADDER_WOOD_FOOT = 833041372;
		public TRIGGER_SND_EVENTLIST_SM0089() {
		}
		
	}
}
