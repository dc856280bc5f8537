namespace app
{
namespace wwise
{

	///
	/// EM4200_SE(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4200_SE : TRIGGER_BASE
	{
		// 効果音：左腕（生成済み）
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_LEFT_ARM = 3551100318;

		// 効果音：右腕（生成済み）
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_RIGHT_ARM = 2987693339;

		// 効果音：左足（生成済み）
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_LEFT_LEG = 3511587992;

		// 効果音：右足（生成済み）
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_RIGHT_LEG = 2201955041;

		// 効果音：体（ドライ）
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_DRY = 3184601418;

		// 効果音：体（ウェット）：ツイストハード
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_TWIST_HARD = 2010329566;

		// 効果音：体（ウェット）：ツイストソフト
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_TWIST_SOFT = 2544089922;

		// 効果音：頭
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_HEAD = 2740400882;

		// 効果音：45体分析/死亡時威嚇挙動01囓り付き/爆散
		public const uint SND_MOT_EM4200_SE_EXP_DEATH = 2802320798;

		// 効果音：EXP遷移直前で鳴らしたい
		public const uint SND_MOT_EM4200_SE_PRE_EXP = 2544997109;

		// 効果音：這いの動作：
		public const uint SND_MOT_EM4000_SE_MVT_CRAWL = 1647574;

		// 効果音：釘攻撃…………左手：
		public const uint SND_MOT_EM4000_SE_HAND_NAIL_L = 2273634195;

		// 効果音：釘攻撃…………右手：
		public const uint SND_MOT_EM4000_SE_HAND_NAIL_R = 2906006033;

		// 効果音：部位破壊
		public const uint SND_DF_EM_MOLDEAD_SE_BREAK_PARTS = 3856803370;

		// 効果音：扉破壊かまされた時に音を鳴らす処理
		public const uint SND_DF_EM4200_SE_BREAKS_DOOR = 2568050741;

		// ■グレイ制度
		// 
		// 効果音：体（ウェット）
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_WET = 598834268;

		// 
		// 物音：アーム（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_ARM_DRY = 503689273;

		// 
		// 物音：アーム（ウェット）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_ARM_WET = 4083041744;

		// 
		// 物音：レッグ（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_LEG_DRY = 2233908520;

		// 
		// 物音：ヘッド（ウェット）(生成済みなのでコード上に出す様に予定)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_HEAD_WET = 1100710937;

		// 
		// 物音：ボディ（ドライ）
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_BODY_DRY = 4073474984;

		// 
		// 物音：ボディ（ウェット）
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_BODY_WET = 2300101605;

		// 
		// 物音：ボディ（ドライ）ツイストハード
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_BODY_TWIST_HARD_DRY = 1554605463;

		// 
		// 物音：ボディ（ウェット）ツイストハード
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_BODY_TWIST_HARD_WET = 2106756644;

		// 
		// 物音：ボディ（ドライ）ツイストソフト
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_BODY_TWIST_SOFT_DRY = 598876728;

		// 
		// 物音：ボディ（ウェット）ツイストソフト
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_BODY_TWIST_SOFT_WET = 3558465923;

		// 
		// 物音：ヘッド（ドライ）
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_HEAD_DRY = 2626837843;

		// 
		// 物音：レッグ（ウェット）
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4200_SE_MVMT_LEG_WET = 4225211642;

		// 
		// 効果音：噛みつきに被せるスープ音
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_ATK_BITE = 2375277957;

		// 
		// 効果音：腕振り系（左手ノーマル）------
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_L_HAND = 800668627;

		// 
		// 効果音：腕振り系（右手ノーマル）------
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_R_HAND = 3892588586;

		// 
		// 効果音：体ひねり系（ウエスト）：小
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_WAIST = 131709021;

		// 
		// 効果音：服無音
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560;

		// 
		// 效果音：服交叉腿原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695;

		// 
		// 效果音：服抬膝盖原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458;

		// 
		// 效果音：服摆动左臂原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067;

		// 
		// 效果音：服摆动左肩原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955;

		// 
		// 效果音：服摆动右臂原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334;

		// 
		// 效果音：服摆动右肩原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830;

		// 
		// 效果音：服扭身体用力原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172;

		// 
		// 效果音：服扭身体用力小原创
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877;

		// 
		// 物音：左腕（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_ARM_DRY = 3565683699;

		// 
		// 物音：左腕（ウェット）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_ARM_WET = 548156560;

		// 
		// 物音：右腕（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_ARM_DRY = 2393946534;

		// 
		// 物音：右腕（ウェット）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_ARM_WET = 3577235742;

		// 
		// 物音：左足（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_LEG_DRY = 474071678;

		// 
		// 物音：左足（ウェット）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_LEG_WET = 4199077853;

		// 
		// 物音：右足（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_LEG_DRY = 2506107092;

		// 
		// 物音：右足（ウェット）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_LEG_WET = 1821697070;

		// 
		// 物音：ボディ（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_DRY = 353457532;

		// 
		// 物音：ボディ（ウェット）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_WET = 756228639;

		// 
		// 物音：ボディ（ドライ）ツイストハード：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_HARD_DRY = 3438230756;

		// 
		// 物音：ボディ（ウェット）ツイストハード：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_HARD_WET = 1371465365;

		// 
		// 物音：ボディ（ドライ）ツイストソフト：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_SOFT_DRY = 165427674;

		// 
		// 物音：ボディ（ウェット）ツイストソフト：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_SOFT_WET = 2184716480;

		// 
		// 物音：ヘッド（ドライ）：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_HEAD_DRY = 2158575422;

		// 
		// 物音：ヘッド（ウェット）(生成済みなのでコード上に出す様に予定)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_HEAD_WET = 1927952074;

	};	// TRIGGER_SND_EVENTLIST_EM4200_SE
} // namespace wwise
} // namespace app
