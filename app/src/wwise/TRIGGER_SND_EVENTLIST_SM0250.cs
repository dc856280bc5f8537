/*
 * Defines uint trigger ID constants on a TRIGGER_BASE subclass: three current and five marked
 * Obsolete.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0250 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 0xf50c716e;
        public const uint SND_MOT_SM_SE_CLOSET_OPEN_END = 0xab16575f;
        public const uint SND_MOT_SM0250_SE_WOOD_CLOSET_CANT_OPEN = 0x3d9ae1a3;

        /// <summary>
        /// SND_MOT_SM_CLOSET_OPEN and SND_MOT_SM_CLOSET_OPEN_END differ from the current SE-named
        /// pair above only by that infix, yet they hold different values, so picking the wrong name
        /// yields a different ID.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_CLOSET_OPEN = 0xe5951a08;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_CLOSET_OPEN_END = 0xebc8d9fd;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_CLOSET_OPEN_A = 0x14f99916;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0250_WOODEN_SHELF_OPEN_A = 0xe38269ac;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0250_WOODEN_SHELF_OPEN_B = 0xd43d4a77;
    }
}
