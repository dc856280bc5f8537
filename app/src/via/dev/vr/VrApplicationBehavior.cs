/*
 * Base behaviour that turns the HMD tracker's status changes into onTrackingEnter and
 * onTrackingExit callbacks, and calls onTracking every frame while tracking. It subscribes in
 * awake and unsubscribes in onDestroy. In start it replays the current status, so a tracker that
 * is already tracking triggers onTrackingEnter once.
 */
using via.hid;

namespace via.dev.vr
{
    public abstract class VrApplicationBehavior :
        VrBehavior
    {

        public override void awake()
        {
            base.awake();
            HMDTracker.StatusChanged += onTrackerStatusChanged;
        }

        public override void start()
        {
            base.start();
            onTrackerStatusChanged(HMDTracker, HMDTracker.ResultData.TrackerStatus);
        }

        public override void onDestroy()
        {
            base.onDestroy();
            HMDTracker.StatusChanged -= onTrackerStatusChanged;
        }

        public override void update()
        {
            base.update();

            if (HMDTracker.Tracking)
            {
                onTracking(HMDTracker);
            }
        }

        /// <summary>
        /// Passing the current status as oldStatus, as start does, can produce an enter but never
        /// an exit, because an exit needs the old status to be Tracking while the current one is
        /// not.
        /// </summary>
        public void onTrackerStatusChanged(VrTrackerBase tracker, VrTrackerResultData.Status oldStatus)
        {
            if (tracker.ResultData.TrackerStatus == VrTrackerResultData.Status.Tracking)
            {
                onTrackingEnter(tracker);
            }
            else if (oldStatus == VrTrackerResultData.Status.Tracking)
            {
                onTrackingExit(tracker);
            }
        }

        #region groups of virtual methods

        protected virtual void onTrackingEnter(VrTrackerBase tracker)
        {
        }

        protected virtual void onTrackingExit(VrTrackerBase tracker)
        {
        }

        protected virtual void onTracking(VrTrackerBase tracker)
        {
        }

        #endregion
    }
}
