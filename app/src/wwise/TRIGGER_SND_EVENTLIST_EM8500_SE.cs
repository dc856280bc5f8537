/*
 * Holds named uint trigger IDs for EM8500 sound effects as compile-time constants on a class
 * derived from TRIGGER_BASE. The class has no methods or state, so callers read each value by
 * name, and C# copies a const value into every place that uses it. Active IDs come first, followed
 * by a block marked Obsolete. Renaming a constant breaks callers at compile time. Changing a value
 * quietly changes the number that any caller compiled against it passes on.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM8500_SE : TRIGGER_BASE
	{
		/// <summary>
		/// The values follow no numeric order: 4291015982 is followed by 2737802024. Each number is
		/// only meaningful paired with its name, and nothing here checks one against the other.
		/// </summary>
		public const uint SND_MOT_EM8500_SE_MVMT_BODY = 4291015982U;
		public const uint SND_MOT_EM8500_SE_WHOOSH_NORMAL = 2737802024U;
		public const uint SND_MOT_EM8500_SE_WHOOSH_BIG = 3653712163U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE = 4187456213U;
		public const uint SND_MOT_EM8500_SE_APPROACH = 958172338U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B = 1200641975U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C = 436406386U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D = 3052158686U;
		public const uint SND_MOT_EM8500_SE_ACCENT_A = 2243426816U;
		public const uint SND_MOT_EM8500_SE_ACCENT_B = 2669334012U;
		public const uint SND_MOT_EM8500_SE_ACCENT_C = 3957221727U;
		public const uint SND_MOT_EM8500_SE_ACCENT_D = 1324892345U;
		/// <summary>
		/// These two ATTACK names drop the SE segment that the other names carry, so a search for
		/// the SND_MOT_EM8500_SE_ prefix misses them.
		/// </summary>
		public const uint SND_MOT_EM8500_ATTACK_BITE = 2674913375U;
		public const uint SND_MOT_EM8500_ATTACK_BITE_SMALL = 4018809088U;
		/// <summary>
		/// The _BOTTI names form a parallel set beside the plain ones. For example, APPROACH
		/// (958172338) and APPROACH_BOTTI (4082917941) are different IDs, so picking the wrong
		/// variant sends a different trigger with no compile error.
		/// </summary>
		public const uint SND_MOT_EM8500_SE_ACCENT_A_BOTTI = 3683599278U;
		public const uint SND_MOT_EM8500_SE_APPROACH_BOTTI = 4082917941U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BOTTI = 1248921867U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BOTTI = 2595512183U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B_BOTTI = 2042392271U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C_BOTTI = 3278706211U;
		public const uint SND_MOT_EM8500_SE_WHOOSH_BIG_BOTTI = 974195496U;
		public const uint SND_MOT_EM8500_SE_WHOOSH_NORMAL_BOTTI = 2451851315U;
		public const uint SND_MOT_EM8500_SE_DESTROY_THE_HOUSE = 734959410U;
		public const uint SND_MOT_EM8500_SE_MVMT_BODY_BOTTI = 856614436U;
		public const uint SND_MOT_EM8500_SE_DESTROY_THE_HOUSE_02 = 2277696530U;
		public const uint SND_MOT_EM8500_SE_APPEAR = 3612599814U;
		public const uint SND_MOT_EM8500_SE_BODY_FALL_BOTTI = 1127697784U;
		/// <summary>
		/// Suffixes 610 through 1010 each repeat the four tentacle variants: plain, B, C and D.
		/// Every combination has its own unrelated value, so keeping the pattern for another suffix
		/// takes four more constants.
		/// </summary>
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BOTTI_610 = 3132673674U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BOTTI_610 = 3215217839U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B_BOTTI_610 = 1786218016U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C_BOTTI_610 = 2189935312U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BOTTI_710 = 1672102323U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BOTTI_710 = 2751247126U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B_BOTTI_710 = 3000593656U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C_BOTTI_710 = 1412560906U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BOTTI_810 = 1572339927U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BOTTI_810 = 3498917693U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B_BOTTI_810 = 2084675126U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C_BOTTI_810 = 88663835U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BOTTI_910 = 3398213193U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BOTTI_910 = 2763230321U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B_BOTTI_910 = 2572374552U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C_BOTTI_910 = 2394827774U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BOTTI_1010 = 1092530147U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BOTTI_1010 = 1251860209U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_B_BOTTI_1010 = 3926061305U;
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_C_BOTTI_1010 = 1935959118U;
		
		/// <summary>
		/// From here down, every constant carries Obsolete without the error flag, so a reference
		/// still builds but raises a warning. The message marks the ID as due for removal, and
		/// deleting one breaks any caller still using it.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8500_SE_BODY_FALL = 3635704192U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_MVMT_TENTACLE_B_BOTTI = 3881884018U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_MVMT_TENTACLE_C_BOTTI = 1577300277U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_WHOOSH_BIG_BOTTI = 4238849404U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_WHOOSH_NORMAL_BOTTI = 2058818410U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_DESTROY_THE_HOUSE = 701837397U;
		/// <summary>
		/// None of the obsolete values in this class, including these _BIG forms, equals an active
		/// value here. Replacing one with an active constant therefore changes the number sent.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8500_SE_ACCENT_A_BIG = 627925282U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8500_SE_APPROACH_BIG = 1749251382U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_BIG = 1409187431U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM8500_SE_MVMT_TENTACLE_D_BIG = 1867883981U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_MVMT_TENTACLE_B_BIG = 2256156473U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_MVMT_TENTACLE_C_BIG = 3756759621U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_WHOOSH_BIG_BIG = 4099509046U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_EM8500_SE_WHOOSH_NORMAL_BIG = 412408425U;
	}
}
