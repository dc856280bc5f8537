/*
 * Lists trigger IDs as public constants: eight current ones, then five marked Obsolete. Because
 * these are const, callers embed each number when they are built, so changing a value means
 * rebuilding every caller.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0063 : TRIGGER_BASE {
		/// <summary>
		/// Shares its value with SND_DF_SM_SE_BREAK in SM0073, and the two SND_PHY_SM_SE entries
		/// below match those in SM0071 and SM0073.
		/// </summary>
		public const UInt32 SND_DF_SM_SE_BREAK = 2588460047;
		public const UInt32 SND_PHY_SM0063_SE_CUP_PARTS_COLLIDE_S_00 = 3688768832;
		public const UInt32 SND_PHY_SM0063_SE_CUP_PARTS_COLLIDE_S_01 = 2682057122;
		public const UInt32 SND_PHY_SM0063_SE_CUP_PARTS_COLLIDE_S_02 = 475180;
		public const UInt32 SND_PHY_SM0063_SE_CUP_PARTS_COLLIDE_S_03 = 2522087953;
		public const UInt32 SND_PHY_SM0063_SE_CUP_PARTS_COLLIDE_S_04 = 3211475960;
		public const UInt32 SND_PHY_SM_SE_COLLIDE_S = 2727125128;
		public const UInt32 SND_PHY_SM_SE_SLIDE_S = 2974832640;
		/// <summary>
		/// Obsolete is given only a message, so references raise a warning rather than an error;
		/// these CUP_COLLIDE values differ from the CUP_PARTS_COLLIDE ones above.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM0063_SE_CUP_COLLIDE_S_00 = 2691516268;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM0063_SE_CUP_COLLIDE_S_01 = 2853619782;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM0063_SE_CUP_COLLIDE_S_02 = 3173927557;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM0063_SE_CUP_COLLIDE_S_03 = 3587651009;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM0063_SE_CUP_COLLIDE_S_04 = 4259483770;
		public TRIGGER_SND_EVENTLIST_SM0063() {
		}
		
	}
}
