/*
 * Holds dialogue trigger IDs for EM9250 as uint constants, read by name. Ten F00 entries are
 * active, and a larger block of F00 and C01 entries is marked Obsolete, so using them compiles
 * with a warning. Active and obsolete suffixes interleave: the active set takes 0400, 0420 and so
 * on, and many numbers in between sit in the obsolete block.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9250_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_F00_EM9250_0400 = 2149174856U;
		public const uint SND_MSG_F00_EM9250_0420 = 2444703734U;
		public const uint SND_MSG_F00_EM9250_0500 = 3897722918U;
		public const uint SND_MSG_F00_EM9250_0520 = 3199470933U;
		public const uint SND_MSG_F00_EM9250_0620 = 1060906171U;
		/// <summary>
		/// 0440 to 0480 are declared after 0620, and 0545 falls between 0540 and the obsolete 0550.
		/// Suffixes here are neither contiguous nor sorted.
		/// </summary>
		public const uint SND_MSG_F00_EM9250_0440 = 1104564740U;
		public const uint SND_MSG_F00_EM9250_0460 = 3297990710U;
		public const uint SND_MSG_F00_EM9250_0480 = 836395369U;
		public const uint SND_MSG_F00_EM9250_0540 = 1967741482U;
		public const uint SND_MSG_F00_EM9250_0545 = 122346696U;
		
		/// <summary>
		/// From here down, references compile with an Obsolete warning. The odd-tens F00 numbers
		/// 0410 to 0550 and the C01 set sit in this block.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0600 = 3930775396U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0610 = 3911665633U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0700 = 2330635185U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0800 = 3492681448U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0410 = 4135452659U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0430 = 1959635733U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0450 = 1729874885U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0470 = 1496065222U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0490 = 76014626U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0510 = 303708634U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0530 = 1536840546U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F00_EM9250_0550 = 2481303196U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9250_0400 = 1044540979U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9250_0500 = 4280993329U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9250_0600 = 2954158640U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9250_0610 = 1776924518U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9250_0700 = 2869479839U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C01_EM9250_0800 = 2626173309U;
	}
}
