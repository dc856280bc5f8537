/*
 * Requests VR tracker recalibration through the calibrator manager and tracks whether a request is
 * still in progress. calibration starts a request only when none is pending or running. doUpdate,
 * through updateCalibration, either watches for a long press of CalibrationButton or waits for the
 * running calibration to end before clearing the pending flag. The first finished request sets
 * IsFirstCalibrationFinished, which makes Auto choose Position instead of All.
 */
using via;
using via.attribute;
using via.hid;
using app;
using app.vr;
using AppE3.morpheus;

namespace AppE3
{
    public class E3VrTracker : SingletonBehavior<E3VrTracker>
    {
        public enum CalibrationType
        {
            Auto, All, Position
        }

        [DescriptionAttribute("キャリブレーションに使うボタン")]
        public GamePadButton CalibrationButton = GamePadButton.RStickPush;
        /// <summary>
        /// Hold length in update frames. Because updateCalibration compares with a post-increment,
        /// recalibration fires on the 92nd consecutive held update, when the old counter value 91
        /// exceeds 90.
        /// </summary>
        private const int _doCalibrationFrame = 90;
        private int _pushCalibrationButtonFrame = 0;
        private bool _IsFirstCalibrationFinished = false;
        /// <summary>
        /// Pending-request flag, set by calibration and cleared by updateCalibration once
        /// calibration is no longer running. While it is set, further requests and the button are
        /// ignored.
        /// </summary>
        private bool _IsRequested = false;

        public HMDVrTracker HMDTracker { get { return Managers.VrTrackerManager.HMD; } }
        public DS4VrTracker DS4Tracker { get { return Managers.VrTrackerManager.DS4[DS4Index]; } }
        public HMDCalibrator HMDCalibrator { get { return Managers.CalibratorManager.HMD; } }
        public DS4Calibrator DS4Calibrator { get { return Managers.CalibratorManager.DS4[DS4Index]; } }

        public bool IsFirstCalibrationFinished { get { return _IsFirstCalibrationFinished; } }

        public void calibration()
        {
            calibration(CalibrationType.Auto);
        }

        public void calibration(CalibrationType type)
        {
            if (Managers.CalibratorManager.Calibrating || _IsRequested)
            {
                return;
            }

            _IsRequested = true;
            switch (type)
            {
                case CalibrationType.Auto:
                    // Auto uses a full calibration until one request has finished, then only
                    // Position. Any finished request counts, including a Position one triggered by
                    // the button.
                    if (!_IsFirstCalibrationFinished)
                    {
                        recalibrate(via.hid.VrTracker.CalibrationType.All);
                    }
                    else
                    {
                        recalibrate(via.hid.VrTracker.CalibrationType.Position);
                    }
                    break;

                case CalibrationType.All:
                    recalibrate(via.hid.VrTracker.CalibrationType.All);
                    break;

                case CalibrationType.Position:
                    recalibrate(via.hid.VrTracker.CalibrationType.Position);
                    break;
            }
        }

        /// <summary>
        /// Always the first pad, so DS4Tracker and DS4Calibrator both refer to index 0.
        /// </summary>
        private Dualshock4Target DS4Index { get { return Dualshock4Target.Index0; } }

        protected override void doUpdate()
        {
            base.doUpdate();

            updateCalibration();
        }

        private void updateCalibration()
        {
            if (!_IsRequested)
            {
                if (MergeDevice.getButton(CalibrationButton))
                {
                    if (_pushCalibrationButtonFrame++ > _doCalibrationFrame)
                    {
                        _pushCalibrationButtonFrame = 0;
                        calibration(CalibrationType.Position);
                    }
                }
                else
                {
                    // Releasing the button restarts the hold count, so the 90-frame hold must be
                    // continuous.
                    _pushCalibrationButtonFrame = 0;
                }
            }
            else
            {
                // With the new tracking flag, only the HMD calibrator's state ends the request;
                // otherwise the manager-wide Calibrating flag does.
                if(E3Config.UseNewDualshock4Tracking == true) {
                    if(Managers.CalibratorManager.HMD.Calibrating == false) {
                        if(!_IsFirstCalibrationFinished) {
                            _IsFirstCalibrationFinished = true;
                        }
                        _IsRequested = false;
                    }
                } else if (!Managers.CalibratorManager.Calibrating)
                {
                    if (!_IsFirstCalibrationFinished)
                    {
                        _IsFirstCalibrationFinished = true;
                    }
                    _IsRequested = false;
                }
            }
        }

        private void recalibrate(via.hid.VrTracker.CalibrationType type)
        {
            Managers.CalibratorManager.recalibrate(type);
        }
    }
}
