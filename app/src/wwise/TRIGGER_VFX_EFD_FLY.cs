/*
 * Start and stop effect event IDs, plus an Obsolete TEST ID that warns when used.
 */
namespace app.wwise {
    /// <summary>
    /// The start and stop values equal those in the longer-curve class.
    /// </summary>
    internal class TRIGGER_VFX_EFD_FLY : TRIGGER_BASE {
        //!Event:EFF_START_25B0F7BC8FDB44F68A4A9FCAA009DB6E
        public const uint EFF_START_25B0F7BC8FDB44F68A4A9FCAA009DB6E = 1771953676;
        //!Event:EFF_STOP_25B0F7BC8FDB44F68A4A9FCAA009DB6E
        public const uint EFF_STOP_25B0F7BC8FDB44F68A4A9FCAA009DB6E = 1842368656;
        //!Event:test
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST = 105262566;
    }
}
