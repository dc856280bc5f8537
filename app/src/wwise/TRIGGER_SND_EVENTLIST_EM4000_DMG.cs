/*
 * Declares named uint trigger IDs for EM4000 damage events as compile-time constants in a class
 * derived from TRIGGER_BASE, with no methods, state or call order.
 */
namespace app.wwise {
    // app.wwise.TRIGGER_SND_EVENTLIST_EM4000_DMG

    using System;



    internal class TRIGGER_SND_EVENTLIST_EM4000_DMG : TRIGGER_BASE {

        /// <summary>
        /// This value and the two ATTRIBUTION values below equal constants marked obsolete in the
        /// EM3600 V and SE classes.
        /// </summary>
        public const uint SND_DF_EM_DMG = 3123814198u;

        public const uint SND_DF_EM_DMG_THROWING = 1296168985u;

        public const uint SND_DF_STOP_EM_DMG_THROWING = 2537588470u;

        public const uint SND_DF_EM_DMG_WEAKPOINT_SMALL = 3220963236u;

        public const uint SND_DF_EM_DMG_WEAKPOINT_LARGE = 706657200u;

        public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202u;

        public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_DF_EM_DMG_RISOTTO_SMALL = 1098383317u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_DF_EM_DMG_RISOTTO_LARGE = 2771602426u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint TEST_TRIG = 2701046043u;
    }
}
