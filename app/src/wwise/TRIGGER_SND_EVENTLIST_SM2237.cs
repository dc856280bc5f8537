/*
 * Holds uint Wwise trigger IDs for door-named triggers split into A and B variants, eighteen
 * active and four obsolete. The obsolete ones sit in a region and raise a warning wherever
 * referenced. They still compile to their values.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2237 : TRIGGER_BASE
    {
        /// <summary>
        /// Each name ending in _POSITION_A has a _POSITION_B twin with a different value, so
        /// picking the wrong suffix yields the other variant's ID.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541U;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156U;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343U;
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129U;
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481U;
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945U;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781U;
        /// <summary>
        /// The creak-stop and locked pairs follow the same A/B pattern. All eighteen active values
        /// match same-named constants in SM2255_BASIC, SM2255_2_BASIC and SM2328_BASIC.
        /// </summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665U;
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773U;
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894U;
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081U;

        #region Wwise自動削除コメントアウト
        /// <summary>
        /// These four are marked obsolete here, yet the same names and values stay active in
        /// SM2255_BASIC, SM2255_2_BASIC and SM2328_BASIC, where referencing them raises no warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023U;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546U;
        #endregion Wwise自動削除コメントアウト
    }
}
