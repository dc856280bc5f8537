/*
 * Holds five damage-related uint trigger IDs as constants in one internal class, for use by name
 * within this assembly.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL_DMG_GENERAL : TRIGGER_BASE
    {
        public const uint SND_DF_PL_DMG = 1853450880;
        public const uint SND_MOT_PL_DMG_TOOTH = 836572014;
        public const uint SND_MOT_PL_DMG_FX = 4143406727;
        public const uint SND_MOT_PL_DMG_BODY_ROLL = 1788643133;
        public const uint SND_MOT_PL_DMG_BODY_PULL = 4225042254;
    }
}
