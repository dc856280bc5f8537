

/*
 * Holds two switch sound trigger IDs, one for switching on and one for release.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1719 : TRIGGER_BASE
{
	public const uint	SND_MOT_SM_SE_SWITCH_ON	= 2689357948u;
	public const uint	SND_MOT_SM_SE_SWITCH_RELEASE	= 1743013349u;
};

} // namespace app.wwise
