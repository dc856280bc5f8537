/*
 * One sound ID for the stainless sink single water-drop effect event.
 */
namespace app.wwise {
    internal class TRIGGER_VFX_EPV_SINK_STAINLESS_WATER_DROP_SINGLE : TRIGGER_BASE {
        //!< イベント:vfx_sink_stainless_water_drop_single
        public const uint SND_EFX_VFX_SINK_STAINLESS_WATER_DROP_SINGLE = 333576564;
    }
}
