/*
 * Holds one event list's uint trigger IDs as public const fields of a TRIGGER_BASE subclass. The
 * class has no methods or state, so callers read a constant by name. Const values are inlined into
 * each caller at compile time, so a changed number reaches callers only after they are rebuilt.
 * The twenty SND_DF_SM_DOOR entries have the same names and numbers as in SM1658, SM1658_1,
 * SM1658_2 and SM1676.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM158 : TRIGGER_BASE	{
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;
        /// <summary>
        /// The SM0001 and FSM entries in this list have no counterpart in the other door lists
        /// here. The SM0001 fast creak ID 1748177200 is not the shared SND_DF_SM_DOOR_CREAK_FAST
        /// value 1152056099.
        /// </summary>
        public const uint SND_MOT_SM0001_DOOR_CREAK_OPEN_THE_FIRST_DOOR = 2327150983u;
        public const uint SND_MOT_SM0001_DOOR_OPEN_THE_FIRST_DOOR = 3740408720u;
        public const uint SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 1077089889u;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
        public const uint SND_MOT_SM0001_SE_DOOR_CREAK_FAST = 1748177200u;
    }
}
