
namespace app.wwise
{
    /// <summary>
    /// The non-obsolete home for the SM6023-specific IDs. Every value matches the member of the
    /// same name in TRIGGER_SND_EVENTLIST_SM6023, and CLOSE_LOCKED_BY_OTHER_PERSON is usable here
    /// without a warning.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM6023_UNIQUE : TRIGGER_BASE
    {
        /// <summary>[SM_SFX] [SM6023] E.M. ドアを乱暴に開ける音</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_OPEN_QUICK_BY_EM = 3341138371;

        /// <summary>[SM_SFX] [SM6023] E.M. ドアに触れる音</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_TOUCHED_BY_EM = 1737471736;

        /// <summary>[SM_SFX] [SM6023] E.M. ドアが軋む音(長い)</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_CREAK_SLOW_BY_EM = 3792997422;

        /// <summary>[SM_SFX] [SM6023] E.M. ドアが軋む音(短い)</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_CREAK_STOP_BY_EM = 182580886;

        /// <summary>[SM_SFX] [SM6023] E.M. ノブを回しドアを開ける音</summary>
        public const uint
            SND_MOT_SM_SE_DOOR_OPEN_KNOB_BY_EM = 2450047121;

        /// <summary>[SM_SFX] [SM6023] 階段開閉制御FSM</summary>
        public const uint
            SND_FSM_SM6023_SE_DOOR_CREAK_NOISE = 1017277154;

        /// <summary>[SM_SFX] [SM6023] 階段開閉制御FSM</summary>
        public const uint
            SND_FSM_SM6023_SE_DOOR_AUTO_CLOSE_FSM = 3480545795;

        /// <summary>
        /// [SM_SFX] ドアが閉まり他者の手により施錠される音
        /// <para>SM6023 階段小部屋は複数開閉方法あるので追加</para>
        /// </summary>
        public const uint
            SND_FSM_SM_SE_DOOR_CLOSE_LOCKED_BY_OTHER_PERSON = 49009593;
    }
}
