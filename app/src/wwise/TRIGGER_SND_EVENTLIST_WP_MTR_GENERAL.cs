/*
 * Shared wall-hit and pull event IDs, matching the WP2090 and WP2150 values.
 */
namespace app.wwise {
    internal class TRIGGER_SND_EVENTLIST_WP_MTR_GENERAL : TRIGGER_BASE {
        //!< イベント:df_wp_mtr_wall_hit
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586;
        //!< イベント:df_wp_mtr_pull
        public const uint SND_DF_WP_MTR_PULL = 120400355;
    }
}
