/*
 * Curtain sound trigger IDs. The current flap ID equals the obsolete one in
 * TRIGGER_SND_EVENTLIST_SM0562, and two looping rail-flapping IDs are marked Obsolete.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0563 : TRIGGER_BASE {
		public const uint SND_AUTO_SM_SE_CURTAIN_FLAP = 3502366191;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_GN_SM_SE_CURTAIN_RAIL_FLAPPING_LP = 1920414043;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_GN_SM_SE_CURTAIN_RAIL_FLAPPING_L_LP = 2712501236;
	}
}
