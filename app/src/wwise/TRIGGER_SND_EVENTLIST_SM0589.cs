/*
 * Shelf motion trigger IDs for slide, grab and slide end, with three SM0589-named IDs kept as
 * Obsolete.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0589 : TRIGGER_BASE {
		/// <summary>
		/// None of the current values equals an obsolete one, so the obsolete names are not aliases
		/// of these.
		/// </summary>
		public const uint SND_MOT_SM_SHELF_SLIDE_A = 3843912804;
		public const uint SND_MOT_SM_SHELF_GRAB = 2779515593;
		public const uint SND_MOT_SM_SHELF_SLIDE_END = 2231547013;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0589_SLIDE_A = 2159511211;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0589_GRAB = 1721969884;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0589_SLIDE_B = 3673526050;
	}
}
