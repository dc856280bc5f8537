/*
 * Names uint trigger IDs for breaking the SM2144 door, split into rock and wood. Each material has
 * a first and second impact and debris at positions 2 and 3 behind the door. Debris also has front
 * and rear IDs. The older WOOD_DOOR_BREAK and TEST_TRIG are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// Impact and debris IDs exist once per material, so a caller has to pick the ROCK or WOOD name
    /// to match the door.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2144 : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト(モーション) / SM2144 / SE */

        //;扉1回目の叩き、岩扉
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_1ST_IMP_ROCK = 2848038523u;

        //;扉1回目の叩き、木扉
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_1ST_IMP_WOOD = 787317870u;

        //;扉2回目の叩き、岩扉
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_2ND_IMP_ROCK = 1816715237u;

        //;扉2回目の叩き、木扉
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_2ND_IMP_WOOD = 4042405459u;

        //;破片、扉前面、岩扉
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_DEBRIS_FRONT = 1657544677u;

        //;破片、扉後面、木扉
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_DEBRIS_REAR = 2611590416u;

        //;破片、岩扉の後ろ２つ目 VertexAnimation
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_DEBRIS_ROCK_POS2 = 1171693424u;

        //;破片、岩扉の後ろ3つ目 VertexAnimation
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_DEBRIS_ROCK_POS3 = 3458298415u;

        //;破片、木扉の後ろ２つ目 VertexAnimation
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_DEBRIS_WOOD_POS2 = 4022758210u;

        //;破片、木扉の後ろ３つ目 VertexAnimation
        public const uint SND_MOT_SM2144_SE_BROKENDOOR_DEBRIS_WOOD_POS3 = 4207587672u;

        //;旧トリガー。木でも岩でもなく前面に。申し送り用に残しておく
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2144_SE_WOOD_DOOR_BREAK = 3209310661u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
