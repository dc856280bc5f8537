/*
 * Holds the SM2255 door trigger IDs that are not A/B variants: one locked-by-other-person ID, five
 * _BY_EM IDs, a creak-noise ID and an auto-close-hard ID. All of these except the last match
 * active constants in SM2255 with equal values. The obsolete region holds twenty-three IDs. Twenty
 * of them are the generic SND_DF door values still active in SM2255, so marking them obsolete here
 * raises no warning for references made through that class.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2255_UNIQUE : TRIGGER_BASE
    {
        /// <summary>
        /// Equal in value to the same-named constant in SM2255; an SM2255-prefixed variant with a
        /// different value is obsolete below.
        /// </summary>
        public const uint SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 49009593U;

        /// <summary>
        /// Five IDs ending in _BY_EM, each matching SM2255 by name and value.
        /// </summary>
        public const uint SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM = 3341138371U;
        public const uint SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM = 1737471736U;
        public const uint SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM = 3792997422U;
        public const uint SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM = 182580886U;
        public const uint SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM = 2450047121U;

        /// <summary>
        /// The separator after SM2255 is the full-width '＿' character, the same identifier as in
        /// SM2255.
        /// </summary>
        public const uint SND_FSM_SM2255＿SE_DOOR_CREAK_NOISE = 1699843099U;
        /// <summary>
        /// The only active ID here that no other class in these files defines.
        /// </summary>
        public const uint SND_FSM_SM_SE_DOOR_AUTO_CLOSE_HARD = 3566670091U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// Its value differs from AUTO_CLOSE_HARD above, so the two are separate IDs, not aliases.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM_SE_DOOR_AUTO_CLOSE_HARDLY = 4200571945U;
        /// <summary>
        /// Still active with this value in SM2255, so references made there raise no warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2255_SE_DOOR_AUTO_CLOSE_FSM = 2449193836U;
        /// <summary>
        /// Its value differs from the unprefixed locked-by-other-person ID kept active above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2255_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 1530621715U;
        /// <summary>
        /// The remaining twenty obsolete IDs repeat SM2255's generic door values one for one.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
        #endregion Wwise自動削除コメントアウト
    }
}
