/*
 * Wraps a VR tracking device behind IVrTracker and reports status changes through StatusChanged.
 * VrTrackerBase's update compares the current ResultData status with the last one seen and raises
 * the event with the old status, so update must be called regularly for listeners to hear of
 * changes. GamePadTracker fills in the abstract-style properties and start, stop and calibration
 * with VrTracker calls for user 0.
 */
using System;
using via;
using via.hid;

namespace app.vr
{
    public class VrTrackerBase : IVrTracker
    {
        /// <summary>
        /// The base class provides no device, so Startable, Started and ResultData throw until a
        /// subclass overrides them.
        /// </summary>
        public virtual Boolean Startable
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public virtual Boolean Started
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public virtual Boolean Tracking
        {
            get
            {
                // True only for the Tracking status; Active or Calibrating give false.
                return ResultData.TrackerStatus == VrTrackerResultData.Status.Tracking;
            }
        }

        public virtual VrTrackerResultData ResultData
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public event
            Action<VrTrackerBase, VrTrackerResultData.Status>
            StatusChanged = (VrTrackerBase tracker, VrTrackerResultData.Status oldStatus) => { };

        /// <summary>
        ///     デバイスに対して、指定された位置の補正を行うトラッキング情報の提供を開始する
        /// </summary>
        /// <returns>true なら開始処理が成功。false なら開始処理が失敗</returns>
        public virtual Boolean start()
        {
            return true;
        }

        /// <summary>
        ///     デバイスに対して、指定された位置の補正を行うトラッキング情報の提供を停止する
        /// </summary>
        /// <returns>true なら停止処理が成功。false なら停止処理が失敗</returns>
        public virtual Boolean stop()
        {
            return true;
        }

        /// <summary>
        ///     更新
        /// </summary>
        public void update()
        {
            VrTrackerResultData resultData = ResultData;
            // The event fires before _OldStatus is updated, so handlers receive the previous
            // status as an argument while ResultData already reports the new one.
            if (resultData.TrackerStatus != _OldStatus)
            {
                StatusChanged(this, _OldStatus);
                _OldStatus = resultData.TrackerStatus;
            }
        }

        /// <summary>
        ///     デバイスの位置補正を現在頭のある位置で補正する処理を開始する
        /// </summary>
        public virtual void doCalibration()
        {
        }

        /// <summary>
        /// Starts at the enum's default value, so the first update raises the event if the device
        /// reports any other status.
        /// </summary>
        private VrTrackerResultData.Status _OldStatus;
    }

    public sealed class GamePadTracker : VrTrackerBase
    {
        public UserIndex UserIndex
        {
            get
            {
                // Always user 0; every VrTracker call in this class uses this index.
                return UserIndex.User0;
            }
        }

        public override Boolean Startable
        {
            get
            {
                return VrTracker.isStartableDualshock4(UserIndex);
            }
        }

        public override Boolean Started
        {
            get
            {
                return VrTracker.checkStartedDualshock4(UserIndex);
            }
        }

        public override VrTrackerResultData ResultData
        {
            get
            {
                return VrTracker.getResultDataDualshock4(UserIndex);
            }
        }

        /// <summary>
        ///     デバイスに対して、指定された位置の補正を行うトラッキング情報の提供を開始する
        /// </summary>
        /// <returns>true なら開始処理が成功。false なら開始処理が失敗</returns>
        public override Boolean start()
        {
            // The base result is ignored; success depends only on the start status being Success.
            base.start();
            VrTracker.StartStatus status = VrTracker.startDualshock4(UserIndex);

            return status == VrTracker.StartStatus.Success;
        }

        /// <summary>
        ///     デバイスに対して、指定された位置の補正を行うトラッキング情報の提供を停止する
        /// </summary>
        /// <returns>true なら停止処理が成功。false なら停止処理が失敗</returns>
        public override Boolean stop()
        {
            // Likewise, only the stop status decides the result.
            base.stop();
            VrTracker.StopStatus status = VrTracker.stopDualshock4(UserIndex);

            return status == VrTracker.StopStatus.Success;
        }

        /// <summary>
        ///     デバイスの位置補正を現在頭のある位置で補正する処理を開始する
        ///     トラッキングしていない場合は無効
        /// </summary>
        public override void doCalibration()
        {
            base.doCalibration();
            // Roll and pitch are recalibrated together with the position.
            VrTracker.recalibrateDualshock4(VrTracker.CalibrationType.All);
        }
    }
}
