/*
 * Names uint trigger IDs for ordinary door sounds in SM2166. They use the same names and values as
 * the live door constants in SM2147, except that SND_MOT_SM_SE_DOOR_CREAK_FAST is left out. None
 * is Obsolete.
 */
using app.wwise;

namespace app.wwise
{
    /// <summary>
    /// Each name maps to the same number here and in SM2147, so switching which class a reference
    /// uses does not change the ID sent. If one class changes without the other, the two split.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2166 : TRIGGER_BASE
    {
        /* GNT:Ambience */

        //; 扉：鍵ドア（鍵）：扉が閉まっていて、ロックされている
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582u;

        //; 扉を閉める：素早く
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;

        //; 扉を閉める：ゆっくり
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;

        //; 扉が軋む音…素早く開閉するとき
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;

        //; 扉が軋む音…ゆっくり開閉するとき
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;

        //; 扉が軋みを止める音(扉を閉める開始などで登場)
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;

        //; 扉：鍵ドア（鍵）：鍵を入れた音
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;

        //; 扉を叩く音（大きい扉に対して叩く）
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005u;

        //; 扉を叩く音（普通の大きさの扉を叩く）
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643u;

        //; 扉を叩く音（小さい扉を叩く） QUBE膨張設置窓や詩の本スロットの叩きに
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604u;

        //; 扉に手をかける瞬間のノブや棒をガチャッとする音(武器ではない)
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;

        //; 扉が開く音（鍵ドアなのでガチャっと言うのが特徴的）
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;

        //; 扉を開ける：素早く
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;

        //; 扉を開ける音：ゆっくり
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;

        //; 扉：鍵ドア（鍵）：鍵を引き抜いた音
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;

        //; 扉に手をかける瞬間のノブや棒をガチャっとしてから離した音(武器ではない)
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;

        //; 扉が閉まる時の音（鍵ドアなのでガチャっと言うのが特徴的）
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

        //; 並列アンカー「詰みを回避するような状況」になってしまった時の扉を閉める音
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
        /// <summary>
        /// LONG and AUTO_CLOSE share the auto-close note above SHORT. The three IDs are separate:
        /// 92760880, 3113391466 and 3202476789.
        /// </summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
    }
}
