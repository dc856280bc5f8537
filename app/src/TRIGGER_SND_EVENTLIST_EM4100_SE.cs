namespace app
{
namespace wwise
{

	///
	/// EM4100_SE(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4100_SE : TRIGGER_BASE
	{
		// 効果音：腕振り系（左手ノーマル）
		public const uint SND_MOT_EM4100_SE_WHOOSH_ATTACK_S_L_HAND = 2010647149;

		// 効果音：腕振り系（右手ノーマル）
		public const uint SND_MOT_EM4100_SE_WHOOSH_ATTACK_S_R_HAND = 2876467218;

		// 効果音：体ひねり系（ウエスト）：小
		public const uint SND_MOT_EM4100_SE_WHOOSH_ATTACK_S_WAIST = 1348893179;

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

		// 効果音：出現：水面
		public const uint SND_MOT_EM4100_APPEAR_WATER = 800005309;

		// 効果音：部位破壊
		public const uint SND_DF_EM_MOLDEAD_SE_BREAK_PARTS = 3856803370;

		// 効果音：ジャンプ風切り音（分析クリアされていない）：
		public const uint SND_MOT_EM4100_MVT_JUMP_WHOOSH = 3700690475;

		// ■グレイ制度
		// 
		// 効果音：腕振り
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4100_SE_WHOOSH_ATTACK_S = 536654801;

		// 
		// 「体（ウエット）」ヲブラサゲ、
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_MOLDED_SE_MVMT_BODY_WET = 598834268;

		// 
		// 物音：アーム、ドライ
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_ARM_DRY = 869000734;

		// 
		// 物音：アーム、ウェット
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_ARM_WET = 227895841;

		// 
		// 物音：レッグ、ドライ
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_LEG_DRY = 3017533999;

		// 
		// 物音：レッグ、ウェット
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_LEG_WET = 2660164419;

		// 
		// 物音：ボディ、ドライ
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_BODY_DRY = 199851461;

		// 
		// 物音：ボディ、ウェット
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_BODY_WET = 980696673;

		// 
		// 物音：ボディ、ツイストハード・ドライ
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_BODY_TWIST_HARD_DRY = 3614858359;

		// 
		// 物音：ボディ、ツイストハード・ウェット
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_BODY_TWIST_HARD_WET = 3832943900;

		// 
		// 物音：ボディ、ツイストソフト・ドライ
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_BODY_TWIST_SOFT_DRY = 3171683642;

		// 
		// 物音：ボディ、ツイストソフト・ウェット
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_BODY_TWIST_SOFT_WET = 902042801;

		// 
		// 物音：ヘッド、ドライ
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_HEAD_DRY = 3916231620;

		// 
		// 物音：ヘッド、ウェット(生成済みなのでコード上に出す様に予定)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4100_SE_MVMT_HEAD_WET = 3212858966;

		// 
		// 効果音：噛みつきに被せるスープ音(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_ATK_BITE = 2375277957;

		// 
		// 効果音：腕振り系（左手ノーマル）------(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_L_HAND = 800668627;

		// 
		// 効果音：腕振り系（右手ノーマル）------(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_R_HAND = 3892588586;

		// 
		// 効果音：体ひねり系（ウエスト）：小(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4000_SE_WHOOSH_ATTACK_S_WAIST = 131709021;

		// 
		// 効果音：服無音(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560;

		// 
		// 效果音：服交叉腿原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695;

		// 
		// 效果音：服抬膝盖原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458;

		// 
		// 效果音：服摆动左臂原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067;

		// 
		// 效果音：服摆动左肩原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955;

		// 
		// 效果音：服摆动右臂原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334;

		// 
		// 效果音：服摆动右肩原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830;

		// 
		// 效果音：服扭身体用力原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172;

		// 
		// 效果音：服扭身体用力小原创(废止→cs_em4000_se_move物音模块)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877;

		// 
		// 物音：アーム（ドライ）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_ARM_DRY = 3565683699;

		// 
		// 物音：アーム（ウェット）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_ARM_WET = 548156560;

		// 
		// 物音：腕（ドライ）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_ARM_DRY = 2393946534;

		// 
		// 物音：腕（ウェット）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_ARM_WET = 3577235742;

		// 
		// 物音：レッグ（ドライ）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_LEG_DRY = 474071678;

		// 
		// 物音：レッグ（ウェット）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_LEFT_LEG_WET = 4199077853;

		// 
		// 物音：レッグ（ドライ）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_LEG_DRY = 2506107092;

		// 
		// 物音：レッグ（ウェット）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_RIGHT_LEG_WET = 1821697070;

		// 
		// 物音：ボディ（ドライ）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_DRY = 353457532;

		// 
		// 物音：ボディ（ウェット）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_WET = 756228639;

		// 
		// 物音：ボディ（ドライ）ツイストハード：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_HARD_DRY = 3438230756;

		// 
		// 物音：ボディ（ウェット）ツイストハード：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_HARD_WET = 1371465365;

		// 
		// 物音：ボディ（ドライ）ツイストソフト：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_SOFT_DRY = 165427674;

		// 
		// 物音：ボディ（ウェット）ツイストソフト：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_BODY_TWIST_SOFT_WET = 2184716480;

		// 
		// 物音：ヘッド（ドライ）：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_HEAD_DRY = 2158575422;

		// 
		// 物音：ヘッド（ウェット）(生成済みなのでコード上に出す様に予定)：(廃止→EM4000_SEへ避難)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_SE_MVMT_HEAD_WET = 1927952074;

	};	// TRIGGER_SND_EVENTLIST_EM4100_SE
} // namespace wwise
} // namespace app
