/*
 * Lists uint trigger IDs for enemy damage sounds on a TRIGGER_BASE subclass. Trailing comments
 * name a sample file for some entries, and several entries are marked Obsolete.
 */
namespace app
{
	namespace wwise
	{
		// EM_DMG イベントトリガー
		internal class TRIGGER_SND_EVENTLIST_EM2000_DMG : TRIGGER_BASE
		{
			public const uint SND_DF_EM_DMG					= 3123814198; //F_EM_FS_DMG_00.wem
			public const uint SND_DF_EM_DMG_ATTRIBUTION		= 3518071202;
			public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION= 4147760645;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_DF_EM_DMG_THROWING			= 1296168985;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_DF_STOP_EM_DMG_THROWING		= 2537588470;
			/// <summary>
			/// This entry is named without the SND_ prefix. Its SLASH_M sibling is obsolete, while
			/// SND_MOT_EM_DMG_SLASH_M below is active with a different value.
			/// </summary>
			public const uint DMG_EM_SLASH_S				= 1565240698;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint DMG_EM_SLASH_M				= 3713354657;
			public const uint SND_MOT_EM_DMG_SLASH_M			= 3861816020; //EmX000_Body_DMG_Slash00.wem
			public const uint SND_MOT_DMG_EM_SAW_S			= 264212693; //DMG_Em_Saw_S.wem
		}
	}
}
