/*
 * Holds uint Wwise trigger IDs in three groups: generic SND_DF door IDs, IDs whose names end in
 * _BY_EM, and SM2255-prefixed FSM IDs. None of them use the A/B suffixes; those variants live in
 * the BASIC classes. Two SM6023-named IDs sit in the obsolete region and warn when referenced.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2255 : TRIGGER_BASE
    {
        /// <summary>
        /// These twenty generic values reappear, all marked obsolete, in SM2255_UNIQUE, and nine of
        /// them are active in SM2328 with equal values.
        /// </summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643U;
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604U;
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;

        /// <summary>
        /// This ID, the five _BY_EM IDs and the creak-noise ID below also appear active with equal
        /// values in SM2255_UNIQUE.
        /// </summary>
        public const uint SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 49009593U;
        public const uint SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM = 3341138371U;
        public const uint SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM = 1737471736U;

        public const uint SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM = 3792997422U;
        public const uint SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM = 182580886U;
        public const uint SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM = 2450047121U;
        /// <summary>
        /// The separator after SM2255 in this identifier is the full-width '＿' character, so
        /// references must use that exact character.
        /// </summary>
        public const uint SND_FSM_SM2255＿SE_DOOR_CREAK_NOISE = 1699843099U;

        /// <summary>
        /// Active here but marked obsolete in SM2255_UNIQUE, with the same value.
        /// </summary>
        public const uint SND_FSM_SM2255_SE_DOOR_AUTO_CLOSE_FSM = 2449193836U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// Both obsolete entries use SM6023 in their names and hold values found nowhere else in
        /// these classes.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM6023_SE_DOOR_CREAK_NOISE = 1017277154U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM6023_SE_DOOR_AUTO_CLOSE_FSM = 3480545795U;
        #endregion Wwise自動削除コメントアウト
    }
}
