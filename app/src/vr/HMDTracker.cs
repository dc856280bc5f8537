namespace app.vr
{
	/// <summary>
	/// Adapter that maps the generic tracker interface onto the engine's headset-tracking calls.
	/// </summary>
	public sealed class HMDTracker : VrTrackerBase
    {
        public override bool Startable => via.hid.VrTracker.StartableHMD;
        public override bool Started => via.hid.VrTracker.checkStartedHMD();
        public override via.hid.VrTrackerResultData ResultData => via.hid.VrTracker.ResultDataHMD;

        public override bool start()
        {
            base.start();
            var result = via.hid.VrTracker.startHMD();
            // True only when the engine reports Success; other start statuses are shown as failure.
            return result == via.hid.VrTracker.StartStatus.Success;
        }

        public override bool stop()
        {
            base.stop();
            var result = via.hid.VrTracker.stopHMD();
            return result == via.hid.VrTracker.StopStatus.Success;
        }

        /// <summary>
        /// Recalibrates the headset with the position calibration type after the base bookkeeping.
        /// </summary>
        public override void doCalibration()
        {
            base.doCalibration();
            via.hid.VrTracker.recalibrateHMD(via.hid.VrTracker.CalibrationType.Position);
        }
    }
}
