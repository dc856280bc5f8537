namespace app
{
namespace wwise
{

	///
	/// EM4200_MTF(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4200_MTF : TRIGGER_BASE
	{
		// 左脚：
		public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991;

		// 右脚：
		public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392;

		// 着地音：
		public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594;

		// 左脚スライド：
		public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690;

		// 右脚スライド：
		public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430;

		// 左脚ステップ：
		public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732;

		// 右脚ステップ：
		public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918;

		// 左脚：
		public const uint SND_MOT_EM_MTF_FS_L_NORMAL = 1365191041;

		// 右脚：
		public const uint SND_MOT_EM_MTF_FS_R_NORMAL = 136412790;

		// 左脚スライド：
		public const uint SND_MOT_EM_MTF_FS_L_SLIDE = 811034503;

		// 右脚スライド：
		public const uint SND_MOT_EM_MTF_FS_R_SLIDE = 3175078913;

		// 左脚ステップ：
		public const uint SND_MOT_EM_MTF_FS_L_STEP = 830071285;

		// 右脚ステップ：
		public const uint SND_MOT_EM_MTF_FS_R_STEP = 1844811007;

		// 効果音：ベタっ:通常モーション(「EM4200：ダミーのアニメーションを削り、音再生する。(2021/5/17）」から引用)：
		public const uint SND_MOT_EM4000_MTF_BODYFALL = 1750188291;

		// 効果音：ベタっ:通常モーション(「EM4200：ダミーのアニメーションを削り、音再生する。(2021/5/17）」から引用)：左足部分
		public const uint SND_MOT_EM4000_MTF_BODYFALL_KNEE = 3280413801;

		// ■グレイ制度
		// 使っていない様なので削除(2021/06/15)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4200_MTF_BODYFALL = 153198642;

		// 
		// 使っていない様なので削除(2021/06/15)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4200_MTF_BODYFALL_KNEE = 1751599011;

	};	// TRIGGER_SND_EVENTLIST_EM4200_MTF
} // namespace wwise
} // namespace app
