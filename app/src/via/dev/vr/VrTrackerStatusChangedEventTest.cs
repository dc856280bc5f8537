/*
 * Test behaviour that logs the device type and new status whenever VrTracker raises
 * TrackerStatusChangedEvent. It subscribes once in awake, directly to that static event rather
 * than to StatusChanged on VrTrackerBase.
 */
using via.dev.vr.utility;
using via.hid;

namespace via.dev.vr
{
    /// <summary>
    /// トラッキング状態が変わったときのイベントを試すコード
    /// </summary>
    public class VrTrackerStatusChangedEventTest : VrApplicationBehavior
    {
        #region lifecycle methods

        public override void awake()
        {
            base.awake();

            // トラッキング状態が変わったイベント
            VrTracker.TrackerStatusChangedEvent +=
                delegate (VrTrackerResultData data)
                {
                    // ログに文字列を出す
                    // VrTrackerResultData 構造体 で定義されているフィールド内容を表示している
                    infoLine("Tracker status has been changed. Device type is {0}, status is {1}",
                        data.DeviceType,
                        data.TrackerStatus);
                };
        }

        public override void update()
        {
            base.update();
        }
        #endregion
    }
}
