/*
 * Names uint trigger IDs for the SM2141 clock gimmick: a ticking rotate loop and a success sound,
 * plus the cursor ID it shares with SM2110.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2141 : TRIGGER_BASE
    {
        /* FSM:フォーリーサウンド / ゲームサウンド / シーン */

        //; 悲劇の時計：ギミック進行音（回転する音）：カチカチLP
        public const uint SND_DF_SM2141_SE_CLOCK_GIMMICK_ROTATE = 2888540042u;

        //; 悲劇の時計：ギミック完了時

        public const uint SND_DF_SM2141_SE_CLOCK_GIMMICK_SUCCESS = 782400271u;

        //; ナンバーパネル：カーソル移動
        public const uint SND_DF_SM_SE_CURSOR = 1538329763u;
    }
}
