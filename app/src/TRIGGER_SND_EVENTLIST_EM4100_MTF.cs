namespace app
{
namespace wwise
{

	///
	/// EM4100_MTF(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4100_MTF : TRIGGER_BASE
	{
		// 左脚踏み込み：
		public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991;

		// 右脚踏み込み：
		public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392;

		// 左手踏み込み：
		public const uint SND_AUTO_EM_MTF_FS_L_HAND_NORMAL = 3865926532;

		// 右手踏み込み：
		public const uint SND_AUTO_EM_MTF_FS_R_HAND_NORMAL = 3910092956;

		// 着地音：
		public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594;

		// 左脚スライド：
		public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690;

		// 右脚スライド：
		public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430;

		// 左脚スライド：(手)
		public const uint SND_AUTO_EM_MTF_FS_L_HAND_SLIDE = 1155783631;

		// 右脚スライド：(手)
		public const uint SND_AUTO_EM_MTF_FS_R_HAND_SLIDE = 3556469206;

		// 左脚ステップ：
		public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732;

		// 右脚ステップ：
		public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918;

		// 左手ステップ
		public const uint SND_AUTO_EM_MTF_FS_L_HAND_STEP = 2703422991;

		// 右手ステップ
		public const uint SND_AUTO_EM_MTF_FS_R_HAND_STEP = 2871229381;

		// 左脚踏み込み：
		public const uint SND_MOT_EM_MTF_FS_L_NORMAL = 1365191041;

		// 右脚踏み込み：
		public const uint SND_MOT_EM_MTF_FS_R_NORMAL = 136412790;

		// 左脚スライド：
		public const uint SND_MOT_EM_MTF_FS_L_SLIDE = 811034503;

		// 右脚スライド：
		public const uint SND_MOT_EM_MTF_FS_R_SLIDE = 3175078913;

		// 左脚ステップ：
		public const uint SND_MOT_EM_MTF_FS_L_STEP = 830071285;

		// 右脚ステップ：
		public const uint SND_MOT_EM_MTF_FS_R_STEP = 1844811007;

		// 効果音：壁歩き用素材：
		public const uint SND_DF_EM4100_MTF_WALL_STEP = 240284294;

	};	// TRIGGER_SND_EVENTLIST_EM4100_MTF
} // namespace wwise
} // namespace app
