/*
 * Lists uint trigger IDs for enemy sound effects on a TRIGGER_BASE subclass. Blank lines group the
 * entries into damage, cloth movement, whooshes, body movement, sound start and stop, and ambient
 * mix state. Trailing comments give the sample file for most entries. The class declares no
 * behaviour, so callers only read its constants, and each value is inlined at compile time.
 */
namespace app
{
	namespace wwise
	{
		// EM_SE イベントトリガー
		internal class TRIGGER_SND_EVENTLIST_EM2000_SE : TRIGGER_BASE
		{
			public const uint SND_MOT_EM2000_SE_DAMAGE_AX				= 2580686266; //EM2000_SE_DAMAGE_AX00.wem
			public const uint SND_MOT_EM2000_SE_DAMAGE_HAND				= 1520584366; //EM2000_SE_DAMAGE_HAND.wem
			/// <summary>
			/// From here to the blank line, every entry is Obsolete, which only raises a compiler
			/// warning on use. Remove them only once no caller names them, or the build breaks.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM2000_SE_VOMIT					= 3060987058; //EM2000_SE_VOMIT.wem
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM2000_SE_DAMAGE_SAW				= 3774870503; //EM2000_SE_DAMAGE_SAW00.wem
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM2000_SE_DAMAGE_METAL			= 93765431;   //EM2000_SE_DAMAGE_METAL
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM2000_SE_FORCEFULLY_OPEN_DOOR	= 3012888094; //EM2000_SE_FORCEFULLY_OPEN_DOOR.wem
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EVENT_C03_E31_00_EM2000_FENCE_01	= 2181814472; //C03_E31_00_EM2000_FENCE_01.wem
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EVENT_C03_E31_00_EM2000_FENCE_02	= 2258841567; //C03_E31_00_EM2000_FENCE_02.wem
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM2000_SE_DAMAGE_METAL_LP			= 567292046;  //EM2000_SE_DAMAGE_METAL_LP.wem
			/// <summary>
			/// Its trailing comment repeats a constant name instead of a sample file, unlike the
			/// neighbouring entries.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MOT_EM2000_SE_STOP_DAMAGE_METAL		= 984660523;  //SND_MOT_EM2000_SE_STOP_DAMAGE_METAL

			/// <summary>
			/// Every SND_AUTO_ entry in this group carries an EM2100 sample name in its comment,
			/// while the class groups them under EM2000 regardless.
			/// </summary>
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE			= 3542504560; //EM2100_SE_MVMT_CLOTH_SILENCE.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG		= 576503695;  //EM2100_SE_MVMT_CLOTH_CROSS_LEG.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE	= 682448458;  //EM2100_SE_MVMT_CLOTH_LIFTING_KNEE.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM	= 4022135067; //EM2100_SE_MVMT_CLOTH_SWING_LEFT_ARM.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955;  //EM2100_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM		= 1518830334; //EM2100_SE_MVMT_CLOTH_SWING_RIGHT_ARM.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830; //EM2100_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD		= 1293716172; //EM2100_SE_MVMT_CLOTH_TWIST_BODY_HARD.wem
			public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL	= 202876877;  //EM2100_SE_MVMT_CLOTH_TWIST_BODY_SMALL.wem

			public const uint SND_MOT_EM_WHOOSH_FLYING					= 758067865; //EM2000_SE_WHOOSH_FLYING.wem
			public const uint SND_MOT_EM_SE_WHOOSH_SCRUB_CLOTH			= 574092518; //EM2100_SE_WHOOSH_SCRUB_CLOTH.wem
			/// <summary>
			/// Arm and leg whooshes come as separate L and R IDs, each with its own sample file,
			/// unlike the movement-foley pairs that share one file.
			/// </summary>
			public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_L			= 4292374704; //EM2100_SE_WHOOSH_SWING_ARM_L.wem
			public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_R			= 3265406483; //EM2100_SE_WHOOSH_SWING_ARM_R.wem
			public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_L			= 4129141249; //EM2100_SE_WHOOSH_SWING_LEG_L.wem
			public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_R			= 460388803; //EM2100_SE_WHOOSH_SWING_LEG_R.wem

			public const uint SND_MOT_EM_SE_MVMT_CLOTH_DODGE			= 242364298; //EM2100_SE_MVMT_CLOTH_DODGE.wem
			public const uint SND_MOT_EM_SE_MVMT_HAND_CATCH				= 1250037231; //EM2100_SE_MVMT_HAND_CATCH.wem
			public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_L			= 3557825581; //EM2100_SE_MVMT_BODY_GRAB_L.wem
			public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_R			= 195485060; //EM2100_SE_MVMT_BODY_GRAB_R.wem
			public const uint SND_MOT_EM_SE_MVMT_BODY_SQUEEZE			= 1991124902; //EM2100_SE_MVMT_BODY_SQUEEZE.wem

			/// <summary>
			/// STOP is declared before START. Order has no effect, and both are plain trigger IDs
			/// like the rest.
			/// </summary>
			public const uint SND_MOT_EM_SE_SOUND_STOP					= 3177711200; //EM2100_SE_SOUND_STOP.wem
			public const uint SND_MOT_EM_SE_SOUND_START					= 780671150; //EM2100_SE_SOUND_START.wem

			/// <summary>
			/// These two have no sample comment, and their names differ only in the final MUTE or
			/// NORMAL. A caller picks the ambient state by choosing one of the two IDs.
			/// </summary>
			public const uint SND_MOT_SET_STATE_MIX_AMB_SILENT_MUTE		= 4234488088;
			public const uint SND_MOT_SET_STATE_MIX_AMB_SILENT_NORMAL	= 3211191030;
		}
	}
}
