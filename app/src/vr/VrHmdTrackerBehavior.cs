namespace app.vr
{
	public abstract class VrHmdTrackerBehavior : VrTrackerBehavior
	{
		public override void awake()
		{
			base.awake();

			// Subscribed in awake and removed in onDestroy, so the handler is attached once per
			// object lifetime.
			this.HMDTracker.StatusChanged += onTrackerStatusChanged;
		}

		public override void start()
        {
			base.start();

			// Only the entry callbacks fire here, so state that was reached before subscribing
			// is still handled.
			if (HMDTracker.ResultData.TrackerStatus == via.hid.VrTrackerResultData.Status.Active)
			{
				onTrackingEnter(this.HMDTracker);
			}
			else if (HMDTracker.ResultData.TrackerStatus == via.hid.VrTrackerResultData.Status.Calibrating)
			{
				onCalibrationEnter(this.HMDTracker);
			}
		}

		public override void onDestroy()
		{
			base.onDestroy();

			this.HMDTracker.StatusChanged -= onTrackerStatusChanged;
		}
    }
}
