/*
 * Collects uint trigger IDs named for damage, grapple, attack, breathing, death, push, guard,
 * landing, climb and wake-up under one internal class. Every name it shares with PL3000_V carries
 * the same value there. Constants under Obsolete attributes still compile but raise a warning at
 * each use.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL2000_V : TRIGGER_BASE
    {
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
        public const uint SND_MOT_PL_V_BREATH_TIRED = 3809951342;
        public const uint SND_MOT_PL_V_BREATH_PAIN = 448270184;
        public const uint SND_MOT_PL_V_DEATH_ROAR = 1544160693;
        public const uint SND_MOT_PL_V_DEATH_END = 1295661741;
        public const uint SND_MOT_PL_V_ACT_PUSH_START = 1026324850;
        public const uint SND_MOT_PL_V_ACT_PUSH_END = 1939052371;
        public const uint SND_DF_PL_V_BREATH = 3858308749;
        /// <summary>
        /// The STOP-named ID is a value of its own, and nothing in this class ties it to
        /// SND_DF_PL_V_BREATH, so each has to be used by name.
        /// </summary>
        public const uint SND_DF_STOP_PL_V_BREATH = 3451147929;
        public const uint SND_MOT_PL_V_BREATH_IDLE_WEAK = 3802577150;
        public const uint SND_MOT_PL_V_BREATH_LADDER = 1144845884;
        public const uint SND_MOT_PL_V_GUARD = 3338721245;
        public const uint SND_MOT_PL_V_ACT_LANDING = 973764339;
        public const uint SND_MOT_PL_V_ACT_CLIMB = 402218999;
        public const uint SND_MOT_PL_V_WAKE_UP_01 = 3618666622;
        public const uint SND_MOT_PL_V_WAKE_UP_02 = 919308019;
        /// <summary>
        /// Values above int.MaxValue, such as 3886982037, need an unchecked cast to fit an int and
        /// then read as negative, -407985259 in this case.
        /// </summary>
        public const uint SND_FSM_PL2000_V_CHP4_BREATH_WEAK_LOOP = 3886982037;
        public const uint SND_FSM_STOP_PL2000_V_CHP4_BREATH_WEAK_LOOP = 1400495735;

        /// <summary>
        /// BREATH_IDLE, BREATH_WALK, BREATH_RUN and STOP_PL_V_BREATH_ALL are obsolete here, but
        /// PL3000_V keeps them current with the same values.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL_V_BREATH_IDLE = 338671113;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL_V_BREATH_WALK = 141784468;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL_V_BREATH_RUN = 2692044898;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_STOP_PL_V_BREATH_ALL = 3388220763;
        /// <summary>
        /// These PL2000-named wake-up IDs have different values from the current WAKE_UP_01 and
        /// WAKE_UP_02 above, so switching a use between them changes the number that code receives.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL2000_V_WAKE_UP_01 = 1557935567;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL2000_V_WAKE_UP_02 = 3907872214;
    }
}
