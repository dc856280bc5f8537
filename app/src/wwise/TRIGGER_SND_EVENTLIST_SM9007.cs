
namespace app.wwise
{
    /// <summary>
    /// Each slide direction has a START and an END member with separate IDs. S_START/S_END cover S
    /// to L, and L_START/L_END cover L to S, so a motion needs the pair for its direction.
    /// TEST_TRIG reuses the shared obsolete value 2701046043.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9007 : TRIGGER_BASE
    {
        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 E.M.3000がつかむときの音
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_GRABBED_BY_EM3000 = 3017632853;

        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 SからLまで動く音。開始のシンセベース音。
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_CAR_SLIDE_START_S = 1598559057;

        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 SからLまで動く音。終了時にコンコンいう音。
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_CAR_SLIDE_END_S = 3922916478;

        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 LからSまで動く音。開始のシンセベース音。
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_CAR_SLIDE_START_L = 2236571186;

        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 LからSまで動く音。終了時にコンコンいう音。
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_CAR_SLIDE_END_L = 1062806327;

        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 壁にぶつかるコンコン音
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_HIT_TO_WALL = 1326715292;

        /// <summary>
        /// [SM_SE]  [SM9007] 窃盗演出 回転音
        /// </summary>
        public const uint
            SND_MOT_SM9007_SE_CAR_ROTATE = 3839571433;

        /// <summary>
        /// [SM9007] コンプレッサー作動音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            TEST_TRIG = 2701046043;
    }
}
