/*
 * Holds one uint trigger ID; 3767128159 exceeds int.MaxValue, so the unsuffixed literal is already
 * typed uint.
 */
namespace app.wwise{
internal class TRIGGER_SND_EVENTLIST_WP1112 : TRIGGER_BASE {

	public const uint SND_DF_WP1112_EXP_ACID = 3767128159;

	
}
}
