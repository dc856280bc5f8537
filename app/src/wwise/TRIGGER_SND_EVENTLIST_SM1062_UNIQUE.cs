/*
 * Holds uint trigger IDs as const fields of a TRIGGER_BASE subclass. Two IDs are current; every
 * other one carries the Obsolete attribute, whose Japanese message says the ID is due for
 * deletion. Each value is a const, so it is compiled into any code that references it, and a
 * changed number reaches that code only after it is rebuilt.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1062_UNIQUE : TRIGGER_BASE
	{
		/// <summary>
		/// KICK_OPEN and plain OPEN are the only two fields here without the Obsolete mark.
		/// </summary>
		public const uint SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM = 719370212u;

		public const uint SND_MOT_SM_SE_DOOR_OPEN_BY_EM = 1696041740u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_DOOR_KICK_OOPEN_BY_EM = 343120814u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_DOOR_EM_OPEN_BY_EM = 348767405u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1062_SE_DOOR_EM_KICK_OPEN = 3156666877u;

		/// <summary>
		/// From here down to SND_DF_SM_DOOR_AUTO_CLOSE, each SND_DF_SM_DOOR_* field has the same
		/// value as the active field of the same name in TRIGGER_SND_EVENTLIST_SM1167.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1062_SE_DOOR_KICK_OPEN_CREAK_FAST = 455893477u;

		/// <summary>
		/// AUTO_CLOSE_SOFT has no active counterpart of that name in TRIGGER_SND_EVENTLIST_SM1167.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379u;
	}
}
