/*
 * Holds the 32-bit trigger IDs for a break effect and for the fall, roll and slide sounds of hand
 * and mechanical parts, as compile-time constants on a TRIGGER_BASE subclass. Each sound kind has
 * one active ID for each of the suffixes 381, 665 and 666, followed by a block of older suffixes
 * marked obsolete. Because they are const, the values are copied into the calling code when it is
 * compiled, so a changed value takes effect only where callers are rebuilt.
 */
using System;

namespace app.wwise {
	/// <summary>
	/// Only constants are declared here, so nothing in this class needs an instance or holds state.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0294 : TRIGGER_BASE {
		// common
		public const uint SND_DF_SM_SE_BREAK							= 0x9A48C40F;	// （振動と）破壊のSE（完了）★
		/// <summary>
		/// The suffixes 381, 665 and 666 repeat for the ROLL_S and SLIDE_S groups below, with a
		/// different ID for each combination.
		/// </summary>
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_381				= 0xE243282F;	// 各マジックハンドの落下音用Trigger(スッと)
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_665				= 0xCFC3D7C1;	// 各マジックハンドの落下音用Trigger(カツン)
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_666				= 0xE17BD961;	// メカ丸パーツの落下SE用(ドサ)
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_381				= 0x547AB5D4;	// 各マジックハンドの落下音用Trigger(ワシャワシャ)
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_665				= 0xDB45F296;	// 各マジックハンドの落下音用Trigger(コロコロ)
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_666				= 0x13C5AC45;	// メカ丸パーツの移動中用Trigger（転がり）
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_381				= 0x4D231741;	// 各マジックハンドの落下音用Trigger(サワ)
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_665				= 0x511972D1;	// 各マジックハンドの落下音用Trigger(スリ)
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_666				= 0x3815A72B;	// メカ丸パーツの移動中用Trigger（小さな衝突）

		/// <summary>
		/// Obsolete with only a message raises a compiler warning, not an error, at each use, so
		/// callers of these old IDs still build.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_280				= 0x50008AF2;	// ここから古いTrigger
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_281				= 0x71DFBCFE;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_282				= 0xABB2BC97;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_283				= 0x19F14ABA;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_284				= 0x71C4F383;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_380				= 0xE1537A3C;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_585				= 0x3AD49F92;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_FALLDOWN_586				= 0x6DFA666C;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_280				= 0xD4FEBBA4;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_281				= 0x985C491A;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_282				= 0xBDC04510;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_283				= 0xA595FD52;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_284				= 0x12EDC50F;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_380				= 0x4F7D673A;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_585				= 0x6BF75E2B;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_ROLL_S_586				= 0x8446C6D5;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_280				= 0x887F7E7D;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_281				= 0x73E0BCA9;
		/// <summary>
		/// The value below is written with seven hex digits, and 0x47940A0 is the same number as
		/// 0x047940A0.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_282				= 0x47940A0;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_283				= 0x6699E344;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_284				= 0xDE4BE289;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_380				= 0x4358DB71;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_585				= 0x386FF1CE;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_586				= 0xBF06898A;	// ここまで古いTrigger
		/// <summary>
		/// This older break ID differs from SND_DF_SM_SE_BREAK above even though their notes match,
		/// and SM0357 declares the same pair.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_BREAK								= 0x7444ACFC;	// （振動と）破壊のSE（完了）★

		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG									    = 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了
	}
}
