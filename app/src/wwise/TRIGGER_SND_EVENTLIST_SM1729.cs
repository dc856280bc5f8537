/*
 * Holds a padlock unlock trigger ID and one obsolete search ID for this room.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７２９ 中央制御室
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1729.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1729 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM_SE_PADLOCK_UNLOCK = 4225749558;
		/// <summary>
		/// SM1732 holds the same value under this name without the Obsolete mark.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
	}
}
