

/*
 * Holds one recipe-box opening trigger ID, with the same name and value as in SM1709.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1708 : TRIGGER_BASE
{
	public const uint SND_MOT_SM_SE_MEDICINE_RECIPE_BOX_OPEN = 3625879497u;
};

} // namespace app.wwise
