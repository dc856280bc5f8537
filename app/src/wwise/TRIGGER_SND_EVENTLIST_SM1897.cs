namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1897 : TRIGGER_BASE {
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_BREAK
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_BREAK = 3679753965;
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_A
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_A = 4155962122;
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_B
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_B = 2248489666;
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_C
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_C = 2757484245;
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_D
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_COLLAPSE_D = 318033859;
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_DEBRIS
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_DEBRIS = 1494370819;
		/// <summary>
		/// SND_MOT_SM1897_SE_WOOD_BARRICADE_TOUCH
		/// </summary>
		public const uint SND_MOT_SM1897_SE_WOOD_BARRICADE_TOUCH = 872497595;
	}	// TRIGGER_SND_EVENTLIST_SM1897
}	// namespace app.wwise
