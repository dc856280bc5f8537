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

			// Sends the current status once at start so state that was reached before subscribing
			// is still handled.
			onTrackerStatusChanged(this.HMDTracker, HMDTracker.ResultData.TrackerStatus);
		}

		public override void onDestroy()
		{
			base.onDestroy();

			this.HMDTracker.StatusChanged -= onTrackerStatusChanged;
		}
    }
}
