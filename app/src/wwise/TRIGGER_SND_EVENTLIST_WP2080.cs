/*
 * Lists WP2080's trigger IDs as uint constants on a TRIGGER_BASE subclass: chain swing and shake
 * IDs, three sized bug-instruct IDs, a hand ID and two obsolete members.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_WP2080 : TRIGGER_BASE
	{
		public const uint SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176u;

		public const uint SND_AUTO_SM_SE_CHAIN_SHAKE_S = 2870172012u;

		public const uint SND_MOT_WP2080_SE_BUGINSTRUCT_L = 987281095u;

		public const uint SND_MOT_WP2080_SE_BUGINSTRUCT_M = 3832085615u;

		public const uint SND_MOT_WP2080_SE_BUGINSTRUCT_S = 851865842u;

		public const uint SND_MOT_WP2080_SE_HAND = 1612479397u;

		/// <summary>
		/// This search ID is obsolete here but active, with the same value, in
		/// TRIGGER_SND_EVENTLIST_WP2080_PL.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
