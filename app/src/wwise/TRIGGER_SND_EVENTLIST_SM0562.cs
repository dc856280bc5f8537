/*
 * One current pendulum-swing trigger ID, equal in value to TRIGGER_SND_EVENTLIST_SM0633, and one
 * curtain-flap ID that is obsolete here but current in TRIGGER_SND_EVENTLIST_SM0563.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0562 : TRIGGER_BASE {
		public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_AUTO_SM_SE_CURTAIN_FLAP = 3502366191;
	}
}
