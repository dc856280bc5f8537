/*
 * Holds one uint trigger ID constant for an enemy body-hit sound.
 */
namespace app
{
	namespace wwise
	{
		// EM_MTW イベントトリガー
		internal class TRIGGER_SND_EVENTLIST_EM2000_MTW : TRIGGER_BASE
		{
			public const uint SND_MOT_EM_MTW_BODY_HIT					= 3404780339;
		}
	}
}
