/*
 * Holds two uint trigger IDs that are also declared, with the same values, in
 * TRIGGER_SND_EVENTLIST_BGM_SYSTEM.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_SHADOW_PUZZLE : TRIGGER_BASE
    {
        public const uint DF_SHADOW_PUZZLE_START = 152041199u;

        public const uint DF_SHADOW_PUZZLE_END = 3292774427u;
    }
}
