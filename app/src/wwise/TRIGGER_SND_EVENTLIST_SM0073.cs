/*
 * Declares six current trigger IDs and six obsolete ones. Its current set has the same values as
 * SM0071's five current entries, plus SND_DF_SM_SE_BREAK.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0073 : TRIGGER_BASE {
		public const UInt32 SND_PHY_SM_SE_COLLIDE_L = 1497103114;
		public const UInt32 SND_PHY_SM_SE_COLLIDE_S = 2727125128;
		public const UInt32 SND_PHY_SM_SE_SLIDE_L = 3511168102;
		public const UInt32 SND_PHY_SM_SE_SLIDE_S = 2974832640;
		public const UInt32 SND_DF_SM_SE_BREAK = 2588460047;
		public const UInt32 SND_PHY_SM_SE_FALLDOWN = 1238452300;
		/// <summary>
		/// This M-sized entry is obsolete, and no current M-sized collide ID remains in this class.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_SE_COLLIDE_M = 3679463115;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_COLLIDE_S = 1145421990;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_COLLIDE_M = 1249536079;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_SLIDE_L = 2440130466;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_SLIDE_S = 1055225001;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_DF_SM_BREAK = 1950657788;
		public TRIGGER_SND_EVENTLIST_SM0073() {
		}
		
	}
}
