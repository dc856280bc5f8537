/*
 * Collects uint trigger IDs named for damage, grapple, attack, breathing, death, push, guard,
 * landing and climb, plus a few PL3000-named fear and effort IDs, in one internal class. No
 * constant here is marked obsolete. That includes the four breathing IDs that PL2000_V marks
 * obsolete under the same names and values.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL3000_V : TRIGGER_BASE
    {
        /// <summary>
        /// Each name shared with PL2000_V has the same value there. If one class's number changes
        /// alone, the two classes will give different IDs for the same name.
        /// </summary>
        public const uint SND_MOT_PL_V_DMG_S = 1480908325;
        public const uint SND_MOT_PL_V_DMG_M = 55217739;
        public const uint SND_MOT_PL_V_DMG_BREATH = 3437349939;
        public const uint SND_MOT_PL_V_DMG_STRUGGLE = 1019860502;
        public const uint SND_MOT_PL_V_GRAPPLE_DMG = 367007993;
        public const uint SND_MOT_PL_V_GRAPPLE_MOVE = 2802220645;
        public const uint SND_MOT_PL_V_GRAPPLE_SHORT = 4178687061;
        public const uint SND_MOT_PL_V_SURPRISE = 3546537608;
        public const uint SND_MOT_PL_V_ATK_S_SW = 2952060199;
        public const uint SND_MOT_PL_V_ATK_S_BATTLE = 596628025;
        public const uint SND_MOT_PL_V_BREATH_IDLE = 338671113;
        public const uint SND_MOT_PL_V_BREATH_IDLE_WEAK = 3802577150;
        public const uint SND_MOT_PL_V_BREATH_WALK = 141784468;
        public const uint SND_MOT_PL_V_BREATH_RUN = 2692044898;
        public const uint SND_MOT_STOP_PL_V_BREATH_ALL = 3388220763;
        public const uint SND_MOT_PL_V_BREATH_TIRED = 3809951342;
        public const uint SND_MOT_PL_V_BREATH_PAIN = 448270184;
        public const uint SND_MOT_PL_V_DEATH_ROAR = 1544160693;
        public const uint SND_MOT_PL_V_DEATH_END = 1295661741;
        public const uint SND_MOT_PL_V_ACT_PUSH_START = 1026324850;
        public const uint SND_MOT_PL_V_ACT_PUSH_END = 1939052371;
        public const uint SND_DF_PL_V_BREATH = 3858308749;
        public const uint SND_DF_STOP_PL_V_BREATH = 3451147929;
        public const uint SND_MOT_PL_V_GUARD = 3338721245;
        public const uint SND_MOT_PL_V_ACT_LANDING = 973764339;
        public const uint SND_MOT_PL_V_ACT_CLIMB = 402218999;
        public const uint SND_MOT_PL_V_BREATH_LADDER = 1144845884;
        /// <summary>
        /// The PL3000-named C01F04 and C03F40 entries appear only in this class. The four EFFORT
        /// IDs are numbered 01 to 04, but their values are unrelated to that order.
        /// </summary>
        public const uint SND_MOT_PL3000_V_C01F04_00_FEAR = 3901213330;
        public const uint SND_MOT_PL3000_V_C03F40_00_EFFORT_01 = 2986063872;
        public const uint SND_MOT_PL3000_V_C03F40_00_EFFORT_02 = 2422719578;
        public const uint SND_MOT_PL3000_V_C03F40_00_EFFORT_03 = 367992578;
        public const uint SND_MOT_PL3000_V_C03F40_00_EFFORT_04 = 1603186273;
    }
}
