namespace app.wwise {
	/// <summary>
	/// Trigger IDs for scene SM0337. The wall break plays in three stages, 1 to 3, and each stage
	/// has its own ID.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0337 : TRIGGER_BASE {
		// Din's Reservoirで作成したSE
		public const uint SND_MOT_SM0337_BREAKE_WALL_1				= 0x8F26F7C8;	// 貯水庫の壁破壊用SE 段階１
		public const uint SND_MOT_SM0337_BREAKE_WALL_2				= 0x34E5F933;	// 貯水庫の壁破壊用SE 段階2
		public const uint SND_MOT_SM0337_BREAKE_WALL_3				= 0x057EE40F;	// 貯水庫の壁破壊用SE 段階3

	}
}
