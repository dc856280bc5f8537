/*
 * Holds collision and swing sound-effect IDs for EM9900 as uint constants: seven active entries
 * and six marked Obsolete.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9900_SE : TRIGGER_BASE
	{
		public const uint SND_AUTO_SM_SE_CORPSE_SWING = 410330884U;
		public const uint SND_PHY_EM_SE_COLLIDE_S_HEAD = 3317108832U;
		public const uint SND_AUTO_SM_SE_CORPSE_SWING_MOLD = 3202344368U;
		/// <summary>
		/// The left and right thigh and arm IDs are each separate values. The obsolete side-less
		/// THIGH and HAND forms below equal none of them.
		/// </summary>
		public const uint SND_PHY_EM_SE_COLLIDE_S_THIGH_L = 1831081072U;
		public const uint SND_PHY_EM_SE_COLLIDE_S_ARM_L = 2904528664U;
		public const uint SND_PHY_EM_SE_COLLIDE_S_ARM_R = 1452105182U;
		public const uint SND_PHY_EM_SE_COLLIDE_S_THIGH_R = 2837278769U;
		
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_EM_SE_COLLIDE_S_THIGH = 404989774U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_EM_SE_COLLIDE_S_HAND = 1670998812U;
		/// <summary>
		/// COLLIDE_S (3460896041) and CHAIN_SWING_S (3798119176) hold the same values as the active
		/// constants of those names in the EM9500 list. Referring to those instead leaves the
		/// number sent unchanged and avoids the Obsolete warning.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_EM_SE_COLLIDE_S = 3460896041U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_CHAIN_SWING = 1681732585U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_CHAIN_SWING_MOLD = 771142472U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176U;
	}
}
