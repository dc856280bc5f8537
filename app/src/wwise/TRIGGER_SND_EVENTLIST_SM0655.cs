/*
 * Physics trigger IDs for collide, roll and slide. All nine names and values here match the
 * obsolete unsuffixed entries in TRIGGER_SND_EVENTLIST_SM0498. This class keeps three of them
 * current and six obsolete.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0655 : TRIGGER_BASE {
		/// <summary>
		/// Obsolete applies per member, so using these three names through this class raises no
		/// warning, even though SM0498 flags the same names.
		/// </summary>
		public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114;
		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S = 544906838;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_COLLIDE_M = 3679463115;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L = 372623027;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S = 4196950111;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_VERTICAL_L = 888012821;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_VERTICAL_S = 1331050601;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_L = 3118799731;
	}
}
