/*
 * Names uint trigger IDs for the SM2139 taped box: opening it, the player touching it, and the
 * tape-cutting knife going in and out. The single TAPE_CUT ID is Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2139 : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト(モーション) / SM2139 / SE */

        //; テープボックスを開ける
        public const uint SND_MOT_SM2139_SE_TAPEDBOX_OPEN = 3366660559u;


        //; テープ切りナイフを起動した音
        public const uint SND_MOT_SM_SE_TAPE_CUT_KNIFE_IN = 4148682291u;

        //; テープ切りナイフをしまう音
        public const uint SND_MOT_SM_SE_TAPE_CUT_KNIFE_OUT = 1650223603u;

        //; プレイヤーがテープボックスに触れた音
        public const uint SND_MOT_SM2139_SE_PL_TOUCH_TAPEBOX = 2560648387u;

        //; [実験code残り]
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_TAPE_CUT = 3065606819u;
    }
}
