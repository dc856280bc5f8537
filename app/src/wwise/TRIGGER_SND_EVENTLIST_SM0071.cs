/*
 * Defines trigger IDs for this class: five current constants, then seven marked Obsolete with the
 * same message.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0071 : TRIGGER_BASE {
		/// <summary>
		/// SND_PHY_SM_SE_COLLIDE_S and SND_PHY_SM_SE_SLIDE_S hold the same values here as in SM0063
		/// and SM0073, so the numbers match whichever class a caller names.
		/// </summary>
		public const UInt32 SND_PHY_SM_SE_COLLIDE_S = 2727125128;
		public const UInt32 SND_PHY_SM_SE_COLLIDE_L = 1497103114;
		public const UInt32 SND_PHY_SM_SE_SLIDE_L = 3511168102;
		public const UInt32 SND_PHY_SM_SE_SLIDE_S = 2974832640;
		public const UInt32 SND_PHY_SM_SE_FALLDOWN = 1238452300;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_COLLIDE_S = 1145421990;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_COLLIDE_L = 4040652924;
		/// <summary>
		/// This value equals the still-current SND_PHY_SM_SLIDE_L in SM0055, so marking it obsolete
		/// here does not retire the number itself.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_SLIDE_L = 2440130466;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_SLIDE_S = 1055225001;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_FALLDOWN = 3159475899;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM_COLLIDE_M = 1249536079;
		[Obsolete("この Trigger ID は削除予定です")]
		public const UInt32 SND_PHY_SM0071_SE_FALLDOWN = 3189183439;
		public TRIGGER_SND_EVENTLIST_SM0071() {
		}
		
	}
}
