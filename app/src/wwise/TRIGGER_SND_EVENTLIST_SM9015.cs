/*
 * Gives the SM9015 shutter trigger IDs as uint constants: START and END entries for the close are
 * current, while the single close ID and two SM9011 shutter IDs are marked Obsolete for removal.
 */
namespace app.wwise
{
		using System;
		
		internal class TRIGGER_SND_EVENTLIST_SM9015 : TRIGGER_BASE
		{
			public const System.UInt32 SND_MOT_SM9015_SE_SHUTTER_CLOSE_START = 3934047571U;
			public const System.UInt32 SND_MOT_SM9015_SE_SHUTTER_CLOSE_END = 3593889412U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9015_SE_SHUTTER_CLOSE = 1710343729U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9011_SE_SHUTTER_CLOSE = 2300932309U;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const System.UInt32 SND_MOT_SM9011_SE_SHUTTER_OPEN = 1418118044U;
		}
}
