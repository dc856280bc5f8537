/*
 * One sound ID for the sm1864 spark effect event.
 */
namespace app.wwise {
    internal class TRIGGER_VFX_EPV_SM1864_SPARK : TRIGGER_BASE {
        //!< イベント:vfx_sm1864_se_spark
        public const uint SND_EFX_VFX_SM1864_SE_SPARK = 2998260100;
    }
}
