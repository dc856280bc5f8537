/*
 * Lists key and search trigger IDs for this room. Five entries are live and five are marked
 * obsolete, including the whole padlock group.
 */
using System;
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// ＳＭ１７３２ 補足８
	/// sound/triggers/SM/TRIGGER_SND_EVENTLIST_SM1732.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1732 : TRIGGER_BASE
	{
		/// <summary>
		/// This ID is live here, while the same value is marked obsolete in SM1729 and SM1750.
		/// </summary>
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
		public const uint SND_MOT_SM_SE_KEY_INSERT = 2034222138;
		/// <summary>
		/// KEY_OEPN_LOCK is the live open-lock ID. The KEY_OPEN_LOCK name below holds a different
		/// value and is obsolete, so the two spellings give different IDs.
		/// </summary>
		public const uint SND_MOT_SM_SE_KEY_OEPN_LOCK = 875374762;
		public const uint SND_MOT_SM_SE_KEY_PULL_OUT = 2704139920;
		public const uint SND_MOT_SM_SE_KEY_ROTATE = 2348470858;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_KEY_OPEN_LOCK = 2651296598;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_PADLOCK_KEY_INSERT = 4254011089;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_PADLOCK_OPEN_LOCK = 707656477;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_PADLOCK_KEY_WITHDRAW = 3394098015;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_PADLOCK_KEY_ROTATE = 140784673;
	}
}
