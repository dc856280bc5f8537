namespace app
{
namespace wwise
{

	///
	/// EM4000_SE(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4000_SE : TRIGGER_BASE
	{
		// 効果音：噛みつきに被せるスープ音
		public const uint SND_MOT_EM4000_SE_ATK_BITE = 2375277957;

		// 効果音：腕振り系（左手ノーマル）------
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_L_HAND = 800668627;

		// 効果音：腕振り系（右手ノーマル）------
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_R_HAND = 3892588586;

		// 効果音：体ひねり系（ウエスト）：小
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_WAIST = 131709021;

		// 効果音：左腕（生成済み）：------
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_LEFT_ARM = 3551100318;

		// 効果音：右腕（生成済み）：------
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_RIGHT_ARM = 2987693339;

		// 効果音：左足（生成済み）：
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_LEFT_LEG = 3511587992;

		// 効果音：右足（生成済み）：
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_RIGHT_LEG = 2201955041;

		// 効果音：体（ドライ）：
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_DRY = 3184601418;

		// 効果音：体（ウェット）：ツイストハード
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_TWIST_HARD = 2010329566;

		// 効果音：体（ウェット）：ツイストソフト
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_TWIST_SOFT = 2544089922;

		// 効果音：頭：
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_HEAD = 2740400882;

		// 効果音：服無音
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560;

		// 効果音：汎用ダメージ(共通処理)要キャラ判別
		public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202;

		// 停止：カスタム停止アトリビュートセット停止Dummy
		public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645;

		// 違和感解消の為ボディフォールを垂直方向に使用一時対応。御利用中は連絡して設定上下使用を注意し設定急ぐ。
		public const uint SND_DF_EM4000_SE_BODYFALL_CH3_4_TEMPORARY_TREATMENT = 4271387436;

		// 効果音：壁登場：
		public const uint SND_MOT_EM4000_SE_WALL_APPEAR = 3540714526;

		// 効果音：這いの動作：
		public const uint SND_MOT_EM4000_SE_MVT_CRAWL = 1647574;

		// 効果音：部位破壊：
		public const uint SND_DF_EM_MOLDEAD_SE_BREAK_PARTS = 3856803370;

		// 効果音：釘攻撃…………右手：
		public const uint SND_MOT_EM4000_SE_HAND_NAIL_R = 2906006033;

		// 効果音：釘攻撃…………左手：
		public const uint SND_MOT_EM4000_SE_HAND_NAIL_L = 2273634195;

		// 効果音：蹴られてシーンジャンプ140：シーンジャンプ対応前にサウンドマネージャ側から音を流すもの
		public const uint SND_MOT_EM4000_SE_DMG_KICK = 1439152390;

		// 効果音：固定アニメーション含む左手面接触：
		public const uint SND_AUTO_EM_MTF_FS_L_HAND_NORMAL = 3865926532;

		// 効果音：固定アニメーション含む右手面接触：
		public const uint SND_AUTO_EM_MTF_FS_R_HAND_NORMAL = 3910092956;

		// 効果音：服の動き2d素材(1関節分)用信号(生成済みの接頭詞は無い。Signalテストにでも使って下さい。)：
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_CLOTH_HEAD = 1967197872;

		// 効果音：腕（ドライ）：
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_ARM_DRY = 2393946534;

		// 効果音：腕（ウェット）：
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_ARM_WET = 3577235742;

		// 効果音：頭（ドライ）
		public const uint SND_AUTO_EM4000_SE_MVMT_HEAD_DRY = 2158575422;

		// 効果音：頭（ウェット）
		public const uint SND_AUTO_EM4000_SE_MVMT_HEAD_WET = 1927952074;

		// ■グレイ制度
		// 
		// 服の音（無音）で使う
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_CLOTH_SILENCE = 3492874923;

		// 
		// 服の音（頭）で使う
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_HEAD = 937518999;

	};	// TRIGGER_SND_EVENTLIST_EM4000_SE
} // namespace wwise
} // namespace app
