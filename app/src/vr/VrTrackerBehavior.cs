/*
 * Turns StatusChanged events from a VR tracker into enter and exit callbacks for tracking and
 * calibration, which subclasses override. VrGamePadTrackerBehavior subscribes to GamePadTracker's
 * event in awake, reports the state already present at start, and unsubscribes in onDestroy.
 */
using via.hid;

namespace app.vr
{
    public abstract class VrTrackerBehavior : VrBehavior
    {
        /// <summary>
        ///     トラッキング状態の変化コールバックの接続用関数
        /// </summary>
        /// <param name="tracker">状態変化したトラッキング</param>
        /// <param name="oldStatus">旧ステータス</param>
        public void onTrackerStatusChanged(VrTrackerBase tracker, VrTrackerResultData.Status oldStatus)
        {
            // Enter callbacks follow the new status read from the tracker, and exit callbacks
            // follow oldStatus. Enter runs first: a change from Active to Calibrating calls
            // onCalibrationEnter, then onTrackingExit.
            if (tracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Active)
            {
                onTrackingEnter(tracker);
            }
            else if (tracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Calibrating)
            {
                onCalibrationEnter(tracker);
            }

            // Statuses other than Active and Calibrating trigger no callback on either side.
            if (oldStatus == VrTrackerResultData.Status.Active)
            {
                onTrackingExit(tracker);
            }
            else if (oldStatus == VrTrackerResultData.Status.Calibrating)
            {
                onCalibrationExit(tracker);
            }
        }

        /// <summary>
        ///     トラッキング開始時のコールバック
        /// </summary>
        /// <param name="tracker">新しくトラッキングを開始したトラッキングデバイス</param>
        protected virtual void onTrackingEnter(VrTrackerBase tracker)
        {
        }

        /// <summary>
        ///     トラッキング終了時のコールバック
        /// </summary>
        /// <param name="tracker">トラッキングを終了したデバイス</param>
        protected virtual void onTrackingExit(VrTrackerBase tracker)
        {
        }

        /// <summary>
        ///     キャリブレーション開始時のコールバック
        /// </summary>
        /// <param name="tracker">同期を開始したデバイス</param>
        protected virtual void onCalibrationEnter(VrTrackerBase tracker)
        {
        }

        /// <summary>
        ///     キャリブレーション終了時のコールバック
        /// </summary>
        /// <param name="tracker">同期を終了したデバイス</param>
        protected virtual void onCalibrationExit(VrTrackerBase tracker)
        {
        }
    }

    public abstract class VrGamePadTrackerBehavior : VrTrackerBehavior
    {
        public override void awake()
        {
            base.awake();
            // Subscribing in awake means changes raised before start also reach
            // onTrackerStatusChanged.
            GamePadTracker.StatusChanged += onTrackerStatusChanged;
        }

        public override void start()
        {
            base.start();
            // Only the entry callbacks fire here, reporting the state already in place at start.
            if (GamePadTracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Active)
            {
                onTrackingEnter(GamePadTracker);
            }
            else if (GamePadTracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Calibrating)
            {
                onCalibrationEnter(GamePadTracker);
            }
        }

        public override void onDestroy()
        {
            base.onDestroy();
            // Only the subscription is removed; no exit callback fires when the behaviour is
            // destroyed.
            GamePadTracker.StatusChanged -= onTrackerStatusChanged;
        }
    }
}
