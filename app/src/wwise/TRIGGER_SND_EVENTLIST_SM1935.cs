using System;

namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1935 : TRIGGER_BASE {
		/// <summary>
		/// 掴み  
		/// </summary>
		public const uint SND_MOT_SM_SE_LADDER_GRAB = 3728601274;
		/// <summary>
		/// 足場  
		/// </summary>
		public const uint SND_MOT_SM_SE_LADDER_FOOT = 2312278851;
		/// <summary>
		/// 掴み  
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_LADDER_WOOD_GRAB = 1857094458;
		/// <summary>
		/// 足場  
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_LADDER_WOOD_FOOT = 833041372;
		/// <summary>
		/// 脱出ゲーム(木箱が割れる)  A
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0089_BREAK_A = 1885892368;
		/// <summary>
		/// 脱出ゲーム(木箱が割れる)  B
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0089_BREAK_B = 1062489196;
		/// <summary>
		/// 脱出ゲーム(散らばるパーツ)  
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0089_PARTS_FALL = 550405210;
	}	// TRIGGER_SND_EVENTLIST_SM1935
}	// namespace app.wwise
