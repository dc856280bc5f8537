
namespace app.wwise
{
    /// <summary>
    /// MOT and FSM IDs for the same shutter step are distinct values. For example, OPEN_END is
    /// 2892978527 under MOT and 3745856960 under FSM, so the prefix decides which event fires. The
    /// loops exist only as FSM _LP members. The MOT loop, single and STOP IDs below are obsolete
    /// and hold their own values, so moving off them changes the event, not just the name.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM9011 : TRIGGER_BASE
    {
        /// <summary>
        /// [SM_SE]  [SM9011] シャッター降りる始め
        /// </summary>
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_CLOSE_START = 3075020985;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッター降りる終わり
        /// </summary>
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_CLOSE_END = 2800859687;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッターあがる始め
        /// </summary>
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_OPEN_START = 969550068;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッターあがる終わり
        /// </summary>
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_OPEN_END = 2892978527;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッターあがる ループ
        /// </summary>
        public const uint
            SND_FSM_SM9011_SE_SHUTTER_OPEN_START_LP = 1889835749;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッターあがる終わり FSM
        /// </summary>
        public const uint
            SND_FSM_SM9011_SE_SHUTTER_OPEN_END = 3745856960;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッター降りる ループ
        /// </summary>
        public const uint
            SND_FSM_SM9011_SE_SHUTTER_CLOSE_START_LP = 2635950224;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッター降りる 終わり FSM
        /// </summary>
        public const uint
            SND_FSM_SM9011_SE_SHUTTER_CLOSE_END = 3809449352;

        // 古い ID

        /// <summary>
        /// [SM_SE]  [SM9011] シャッター降りる LP
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_CLOSE_LP = 163184761;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッターあがる LP
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_OPEN_LP = 449520551;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッター降りる
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_CLOSE = 2300932309;

        /// <summary>
        /// [SM_SE]  [SM9011] シャッターあがる
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_SM9011_SE_SHUTTER_OPEN = 1418118044;

        /// <summary>
        /// [SM_SE]  [SM9011] ストップ シャッター降りる
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_STOP_SM9011_SE_SHUTTER_CLOSE = 1458091531;

        /// <summary>
        /// [SM_SE]  [SM9011] ストップ シャッターあがる
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            SND_MOT_STOP_SM9011_SE_SHUTTER_OPEN = 3834630026;

        /// <summary>
        /// [SM9011] コンプレッサー作動音
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint
            TEST_TRIG = 2701046043;
    }
}
