/*
 * Holds a fixed set of named unsigned 32-bit trigger IDs as compile-time constants on a
 * TRIGGER_BASE subclass. Each use site gets the literal built in, so a changed value only takes
 * effect in code recompiled against it.
 */
namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EVENT_C123_EM3000_SE : TRIGGER_BASE
    {
        /// <summary>
        /// Suffix numbers do not track the values (FS_01 is 881925118, FS_02 is 3643891852), so
        /// refer to entries by name only.
        /// </summary>
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_01 = 881925118u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_02 = 3643891852u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_03 = 2231190608u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_04 = 525700852u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_05 = 2877052085u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_06 = 3478664237u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_07 = 2648655979u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_FS_08 = 2968548108u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_SLIDE_01 = 1605095983u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_SLIDE_02 = 2243694153u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_SLIDE_03 = 2290676186u;
        public const uint SND_MOT_EVENT_C123_E08_00_EM3000_SE_SLIDE_04 = 1713259534u;

    }
}
