/*
 * Declares nineteen uint trigger IDs as consts, reached as TRIGGER_SND_EVENTLIST_SM9319.NAME.
 * Being const, they are static, and each value is compiled into the code that uses it. A changed
 * value therefore only reaches callers once they are rebuilt.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9319 : TRIGGER_BASE
    {
        /// <summary>
        /// The position variants have unrelated values, so a position is chosen by naming its
        /// constant, not by adding an offset to another one.
        /// </summary>
        public const uint SND_MOT_SM9319_SE_BREAK_BOATHOUSE_1ST_IMP_POS1 = 2240856634;
        public const uint SND_MOT_SM9319_SE_BREAK_BOATHOUSE_1ST_IMP_POS2 = 3370429130;
        public const uint SND_MOT_SM9319_SE_BREAK_BOATHOUSE_1ST_IMP_POS3 = 2771031973;
        public const uint SND_MOT_SM9319_SE_BREAK_BOATHOUSE_2ND_IMP_POS4 = 562535504;
        public const uint SND_MOT_SM9319_SE_BREAK_BOATHOUSE_BASE = 3406666641;
        /// <summary>
        /// These SM9312-named IDs are members of this SM9319 class and are reached through it.
        /// </summary>
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_2_POS4 = 558004318;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_2_POS5 = 4135508335;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_2_POS6 = 2570138854;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_2_POS7 = 3822250578;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_POS4 = 2697778364;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_POS5 = 3210944643;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_POS6 = 2740329190;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_DEBRIS_POS7 = 1012546842;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_MESS_2_POS4 = 3921470239;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_MESS_POS4 = 1872977719;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_MESS_POS5 = 502495195;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_MESS_POS6 = 3524662896;
        public const uint SND_MOT_SM9312_SE_BREAK_BOATHOUSE_MESS_POS7 = 747040672;
        /// <summary>
        /// This ID has its own value, distinct from the BASE ID above.
        /// </summary>
        public const uint SND_MOT_STOP_SM9319_SE_BREAK_BOATHOUSE_BASE = 1314459257;
    }
}
