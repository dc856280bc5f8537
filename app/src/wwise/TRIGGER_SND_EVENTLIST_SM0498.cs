/*
 * Physics sound trigger IDs for one object as uint constants, grouped by suffix PS15 to PS21 with
 * five entries per group. Each group has large and small collide, large and small horizontal roll,
 * and small slide. Nine unsuffixed IDs at the end are marked Obsolete. All nine reappear with
 * identical values in TRIGGER_SND_EVENTLIST_SM0655, which keeps three of them current.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0498 : TRIGGER_BASE {
		/// <summary>
		/// Every group lists its five kinds in the same order, so the entry for a kind and suffix
		/// is found by name, for example large horizontal roll at PS16 is
		/// SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS16.
		/// </summary>
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS15 = 1216814386;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS15 = 1213927053;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS15 = 1226171421;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS15 = 3528455672;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS15 = 512461976;
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS16 = 1156554814;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS16 = 3806077891;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS16 = 1386308069;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS16 = 1640366517;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS16 = 4168860734;
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS17 = 1488562629;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS17 = 2155216091;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS17 = 3228418609;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS17 = 876856426;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS17 = 1185425383;
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS18 = 1641508213;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS18 = 1513983604;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS18 = 1042744575;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS18 = 69107194;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS18 = 813953069;
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS19 = 2367634149;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS19 = 1607235482;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS19 = 3114440825;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS19 = 1419826671;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS19 = 2298707944;
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS20 = 2941156834;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS20 = 2276141107;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS20 = 3406893452;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS20 = 1167800442;
		/// <summary>
		/// Callers that want the small slide trigger for PS20 must use this name, because it does
		/// not follow the SND_PHY_SM_SE_ROLL_SLIDE_S_PSnn pattern of the other groups.
		/// </summary>
		public const uint SND_AUTO_SM0498_SE_ROLL_SLIDE_S_PS20 = 557372426;
		public const uint SND_PHY_SM_SE_COLLIDE_L_PS21 = 3400499762;
		public const uint SND_PHY_SM_SE_COLLIDE_S_PS21 = 1514389140;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS21 = 328817707;
		public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS21 = 2100599822;
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS21 = 3091217244;
		/// <summary>
		/// The M collide, both vertical roll and the large slide entries have no PS-suffixed
		/// counterpart above. Code leaving these obsolete names has no direct replacement in this
		/// class for those four.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_COLLIDE_M = 3679463115;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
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
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_ROLL_SLIDE_S = 544906838;
	}
}
