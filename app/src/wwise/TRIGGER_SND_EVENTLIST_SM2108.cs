/*
 * Names three uint trigger IDs for the SM2108 nail, in sequence order: stab, start of pull-out,
 * then drop when the pull-out ends.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2108 : TRIGGER_BASE
    {
        //; 釘を打ち込み開始
        public const uint SND_MOT_SM2108_SE_NAIL_STAB = 3489812955u;

        //; 釘を引き抜き開始
        public const uint SND_MOT_SM2108_SE_NAIL_PULLOUT = 4029160027u;

        //; 釘を引き抜き完了
        public const uint SND_MOT_SM2108_SE_NAIL_DROP = 1081057913u;
    }
}
