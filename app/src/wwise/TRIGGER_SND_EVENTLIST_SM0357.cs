/*
 * Lists trigger IDs for a break effect and for falling and colliding mannequin parts. There are
 * two families. The plain SND_PHY_SM_SE_ entries cover collide, roll, slide and falldown. In the
 * SND_PHY_SM_SE_PARTS_ entries the unsuffixed forms are obsolete and the P-numbered forms are
 * active. The break entry, the old break entry and TEST_TRIG carry the same values as in the
 * SM0294 list.
 */
using System;

namespace app.wwise {
	/// <summary>
	/// Only constants are declared, so this class is used without creating an instance.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0357 : TRIGGER_BASE {
		// SE
		public const uint SND_DF_SM_SE_BREAK											= 0x9A48C40F;	// 振動と）破壊のSE
		// for Demo2021
		public const uint SND_AUTO_TEST_SM0357_SE_MANEQUIN_PARTS_COLLIDE_L				= 0xC4D7E461;	// マネキンのパーツ落下時の衝突音 (60080)
		/// <summary>
		/// Among the plain entries, COLLIDE_S, FALLDOWN, ROLL_S and SLIDE_S are active, and
		/// COLLIDE_L, __ROLL_S and SLIDE_L are obsolete.
		/// </summary>
		public const uint SND_PHY_SM_SE_COLLIDE_S										= 0xA28CA088;	// マネキンのパーツ衝突
		public const uint SND_PHY_SM_SE_FALLDOWN										= 0x49D1484C;	// マネキンのパーツ落下
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_COLLIDE_L										= 0x593BFB0A;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_ROLL_S											= 0x1FB21A22;	// マネキンのパーツ回転
		/// <summary>
		/// The name with a double underscore is a separate obsolete constant with its own value,
		/// not the ROLL_S above.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE__ROLL_S											= 0xC00D5BCA;	// マネキンのパーツ回転
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_SLIDE_L											= 0xD1482C66;	// マネキンのパーツ落下	// 収録予定
		public const uint SND_PHY_SM_SE_SLIDE_S											= 0xB1505800;	// マネキンのパーツ落下
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_L									= 0x48BB0D32;	// マネキンのパーツ落下
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S									= 0x733DAC1F;	// マネキンのパーツ落下
		/// <summary>
		/// The per-part collide IDs P001 to P007 are seven distinct values, and the same numbering
		/// repeats for roll and slide.
		/// </summary>
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P001							= 0x494EC934;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P002							= 0x7A9E2702;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P003							= 0x50BCB0C6;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P004							= 0xC86D9132;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P005							= 0x556A4B95;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P006							= 0x81CC5393;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_P007							= 0xC67F5562;	// マネキンのパーツ落下
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S									= 0x3284CC54;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P001								= 0x0516E744;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P002								= 0x9CFEB6E9;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P003								= 0xBF3F723C;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P004								= 0xF1B50269;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P005								= 0x3924131A;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P006								= 0x9FCE23CC;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_P007								= 0x55F2CCFF;	// マネキンのパーツ落下
		/// <summary>
		/// The large-size PARTS_ entries, ROLL_L here and COLLIDE_L and SLIDE_L nearby, are all
		/// obsolete and have no per-part forms.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_L									= 0x43396125;	// マネキンのパーツ落下
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_L									= 0x886777CD;	// マネキンのパーツ落下 // 収録予定
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S									= 0x48F2F555;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P001								= 0xEE574D59;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P002								= 0x0F371DB6;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P003								= 0x06AA3A70;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P004								= 0x5765760D;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P005								= 0x13780EC5;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P006								= 0x0176BF98;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_P007								= 0x6319535D;	// マネキンのパーツ落下
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN									= 0xF09ADA6D;	// マネキンのパーツ落下
		/// <summary>
		/// The per-part falldown IDs follow the same P-numbered naming as the other groups, each
		/// with its own value.
		/// </summary>
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P001								= 0x47EAFC3F;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P002								= 0x11B32743;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P003								= 0x4654077C;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P004								= 0xE72563FA;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P006								= 0xD230FBE3;	// マネキンのパーツ落下
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_P007								= 0x9213EF8C;	// マネキンのパーツ落下
		/// <summary>
		/// The FSM-prefixed mannequin falldown ID is obsolete, and the DF-prefixed one that follows
		/// has a different value and is active.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM0357_SE_MANNEQUIN_FALLDOWN_LVD						= 0xF42753E8;	// 各マジックハンドの落下音用Trigger(スッと)
		public const uint SND_DF_SM0357_SE_MANNEQUIN_FALLDOWN_LVD						= 0xD0DBE034;	// 各マジックハンドの落下音用Trigger(スッと)

		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_BREAK												= 0x7444ACFC;	// （振動と）破壊のSE（完了）★
		/// <summary>
		/// TEST_TRIG holds the same value, 0xA0FEB11B, in every list that declares it.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG														= 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了

	}
}
