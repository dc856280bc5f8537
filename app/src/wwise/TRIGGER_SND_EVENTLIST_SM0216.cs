/*
 * Declares four uint trigger IDs as constants on a TRIGGER_BASE subclass, all current, with no
 * Obsolete entries and no other members.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0216 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0216_CUT_A = 0x78e0d914;
        public const uint SND_MOT_SM0216_CUT_B = 0x65b94af4;
        public const uint SND_MOT_SM0216_CUT_CHAIN_WITH_CHAIN_CUTTER = 0x1610094f;
        public const uint SND_MOT_SM0216_PULL_CHAIN = 0x206511fe;
    }
}
