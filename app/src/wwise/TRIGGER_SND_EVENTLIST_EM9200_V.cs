/*
 * Holds breath trigger IDs. The two active names carry no EM9200 tag, while the EM9200-specific
 * breath ID and TEST_TRIG are marked Obsolete.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9200_V : TRIGGER_BASE
	{
		public const uint SND_DF_EM_V_BREATH = 2423816517U;
		public const uint SND_DF_EM_V_BREATH_END = 3002442611U;
		
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_EM9200_V_BREATH = 1847105754U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043U;
	}
}
