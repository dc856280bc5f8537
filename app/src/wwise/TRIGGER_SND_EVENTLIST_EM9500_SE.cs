/*
 * Holds two active effect IDs and an Obsolete TEST_TRIG whose value, 2701046043, equals TEST_TRIG
 * in the EM9200 voice list.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9500_SE : TRIGGER_BASE
	{
		public const uint SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176U;
		public const uint SND_PHY_EM_SE_COLLIDE_S = 3460896041U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043U;
	}
}
