/*
 * Holds a single constant trigger ID for a piano lid close, with no logic or state.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0125 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0125_SE_PIANO_LID_CLOSE = 1737198433;
    }
}
