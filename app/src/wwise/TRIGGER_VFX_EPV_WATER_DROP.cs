/*
 * Two under-water drop event IDs, single and water_a, prefixed SND_EFX_ as in the sink and spark
 * lists.
 */
namespace app.wwise {
    internal class TRIGGER_VFX_EPV_WATER_DROP : TRIGGER_BASE {
        //!< イベント:env_pos_under_water_drop_single
        public const uint SND_EFX_ENV_POS_UNDER_WATER_DROP_SINGLE = 742747349;
        //!< イベント:env_pos_under_water_drop_water_a
        public const uint SND_EFX_ENV_POS_UNDER_WATER_DROP_WATER_A = 987149964;
    }
}
