/*
 * Holds one uint trigger ID; the unsuffixed literal 791051479 converts implicitly from int.
 */
namespace app.wwise{
internal class TRIGGER_SND_EVENTLIST_WP1111 : TRIGGER_BASE {

	public const uint SND_DF_WP1111_EXP_FLAME = 791051479;

	
}
}
