/*
 * Start and stop effect event IDs, with the same names and values as TRIGGER_VFX_EFD_FLY but
 * without its TEST entry.
 */
namespace app.wwise {
    internal class TRIGGER_VFX_EFD_FLY_LONGER_CURVE : TRIGGER_BASE {
        //!Event:EFF_START_25B0F7BC8FDB44F68A4A9FCAA009DB6E
        public const uint EFF_START_25B0F7BC8FDB44F68A4A9FCAA009DB6E = 1771953676;
        //!Event:EFF_STOP_25B0F7BC8FDB44F68A4A9FCAA009DB6E
        public const uint EFF_STOP_25B0F7BC8FDB44F68A4A9FCAA009DB6E = 1842368656;
    }
}
