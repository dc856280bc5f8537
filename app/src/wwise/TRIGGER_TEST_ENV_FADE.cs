/*
 * Holds fourteen current and four obsolete uint trigger IDs as internal constants. The obsolete
 * ones still compile, with a warning, so they can be removed only after every reference is gone.
 */
namespace app.wwise
{
    internal class TRIGGER_TEST_ENV_FADE : TRIGGER_BASE
    {
        
        public const uint SND_AUTO_S0110_AMB_BASE_BASEMENT_LP_TEST = 624698606U;
        
        public const uint SND_AUTO_STOP_S0110_AMB_BASE_BASEMENT_LP_TEST = 3541203921U;
        
        /// <summary>
        /// 4272335960 exceeds int.MaxValue, so as an int it would read -22631336; keep it as uint.
        /// </summary>
        public const uint SND_AUTO_S0110_SINE_LP_TEST = 4272335960U;
        
        public const uint SND_AUTO_STOP_S0110_SINE_LP_TEST = 1639019151U;
        
        /// <summary>
        /// The 0 and 100 in these names are text only; the values 135241414 and 2309984767 carry no
        /// level.
        /// </summary>
        public const uint SND_AUTO_CHANGE_ENV_TO_0 = 135241414U;
        
        public const uint SND_AUTO_CHANGE_ENV_TO_100 = 2309984767U;
        
        public const uint SND_AUTO_ENV_BLEND_TEST = 438744589U;
        
        public const uint SND_AUTO_TEST_ENV_CHANGE = 561383639U;
        
        /// <summary>
        /// The A, B and C variants, like the plain SND_AUTO_TEST_ENV_CHANGE above, are four
        /// unrelated values.
        /// </summary>
        public const uint SND_AUTO_TEST_ENV_CHANGE_A = 2382586734U;
        
        public const uint SND_AUTO_TEST_ENV_CHANGE_B = 1661496703U;
        
        public const uint SND_AUTO_TEST_ENV_CHANGE_C = 2018748407U;
        
        public const uint SND_AUTO_S0110_B1_BASEMENT_TEST_EVENT_BASE_A = 1008379716U;
        
        public const uint SND_AUTO_S0110_B1_BASEMENT_TEST_EVENT_BASE_B = 2375740042U;
        
        public const uint SND_AUTO_S0110_WATER_DROP_01_LP_TEST_EVENT_BASE_C = 318232112U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_AMB_POSITIONAL_TEST_AIRCOM_LP = 346174207U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_AMB_POSITIONAL_TEST_ANIMAL_HOWLING_LP = 3991810955U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_AMB_POSITIONAL_TEST_FIRE_LP = 621168360U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_AMB_POSITIONAL_TEST_WATER_DROP_LP = 3648623279U;
    }
}
