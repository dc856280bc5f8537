/*
 * Four uint trigger ID constants, for tears A, B and C and for the drop, each with its own
 * unrelated value.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9324 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9324_SE_WOOD_PIECE_TEAR_A = 1090391662;
        public const uint SND_MOT_SM9324_SE_WOOD_PIECE_TEAR_B = 3962577764;
        public const uint SND_MOT_SM9324_SE_WOOD_PIECE_TEAR_C = 927482422;
        public const uint SND_MOT_SM9324_SE_WOOD_PIECE_TEAR_DROP = 2209052827;
    }
}
