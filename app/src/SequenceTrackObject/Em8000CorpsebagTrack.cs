/*
 * Track object holding a generation flag and a chain blend rate, which onInitialize resets to
 * false and 1.0.
 */
using via;
using via.timeline;

namespace app.SequenceTrackObject
{
    public class Em8000CorpsebagTrack : SequenceController.TrackObject
    {
        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// 生成可能か判定用データ
        /// </summary>
        public bool isCanGenerate;
        /// <summary>
        /// Starts at 1.0 on initialize, and nothing in this class changes it afterwards.
        /// </summary>
        public float chainBlendRate;

        //-------------------------------------------------------------------------------------------
        #region SequenceController.TrackObject override
        /// <summary>
        /// 初期化
        /// </summary>
        protected override void onInitialize()
        {
            isCanGenerate = false;
            chainBlendRate = 1.0f;
        }
        #endregion
    }
}
