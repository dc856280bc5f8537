/*
 * Holds one unique-voice ID and two interact highlighting event IDs, for point and text.
 */
namespace app.wwise {
    /// <summary>
    /// Only the voice ID uses the SND_UNIQUE_ prefix.
    /// </summary>
    internal class TRIGGER_TEST_ICONIC_SOUND : TRIGGER_BASE {
        //!< ユニークボイス:test_se_iconic_sound
        public const uint SND_UNIQUE_TEST_SE_ICONIC_SOUND = 4168938484;
        //!< イベント:df_id_interact_point_highlighting
        public const uint SND_DF_ID_INTERACT_POINT_HIGHLIGHTING = 364582548;
        //!< イベント:df_id_interact_text_highlighting
        public const uint SND_DF_ID_INTERACT_TEXT_HIGHLIGHTING = 1587831332;
    }
}
