/*
 * Holds seven EM9200 sound-effect trigger IDs as uint constants, mixing SND_MOT_ and SND_AUTO_
 * names, with none marked Obsolete.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9200_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EM9200_SE_TURNED_OVER_A = 2343062651U;
		public const uint SND_MOT_EM9200_SE_TURNED_OVER_B = 3012793757U;
		public const uint SND_MOT_EM9200_SE_GRABBED_A = 802439609U;
		public const uint SND_MOT_EM9200_SE_GRABBED_B = 3631699745U;
		public const uint SND_AUTO_EM9200_MVNT_CLOTH_WALK = 1317932218U;
		public const uint SND_AUTO_EM9200_MVNT_CLOTH_RUN = 3226150325U;
		public const uint SND_MOT_EM9200_SE_PULL_CHAIN_GIMMICK = 3068724795U;
	}
}
