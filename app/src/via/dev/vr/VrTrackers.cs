/*
 * Tracker wrappers. VrTrackerBase provides change detection: update reads ResultData, and when its
 * status differs from the last one seen it raises StatusChanged with the old status and then
 * stores the new one. Startable, Started, ResultData, start and stop throw NotImplementedException
 * unless overridden. HMDTracker overrides all five by delegating to VrTracker's HMD members;
 * GamePadTracker overrides none.
 */
using System;
using via.hid;

namespace via.dev.vr
{
    public abstract class VrTrackerBase :
        IVrTracker
    {
        #region instance fields

        /// <summary>
        /// Holds the default Status value until the first update, so that update raises an event if
        /// the status differs from the default.
        /// </summary>
        VrTrackerResultData.Status _OldStatus;

        #endregion

        #region properties

        public virtual bool Startable
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public virtual bool Started
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public virtual bool Tracking
        {
            get
            {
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

        #endregion

        #region instance methods

        public virtual bool start()
        {
            throw new NotImplementedException();
        }

        public virtual bool stop()
        {
            throw new NotImplementedException();
        }

        public void update()
        {
            VrTrackerResultData result = ResultData;
            if (result.TrackerStatus != _OldStatus)
            {
                // Raised before _OldStatus changes; handlers read the new status from the
                // tracker's ResultData, as VrApplicationBehavior does.
                StatusChanged.Invoke(this, _OldStatus);
                _OldStatus = result.TrackerStatus;
            }
        }

        #endregion

        #region events

        /// <summary>
        /// The empty initial handler lets Invoke run without a null check.
        /// </summary>
        public event Action<VrTrackerBase, VrTrackerResultData.Status> StatusChanged = (tracker, oldStatus) =>
        {
        };

        #endregion
    }

    public sealed class HMDTracker :
        VrTrackerBase
    {
        public override bool Startable
        {
            get
            {
                return VrTracker.StartableHMD;
            }
        }

        public override bool Started
        {
            get
            {
                return VrTracker.checkStartedHMD();
            }
        }

        public override VrTrackerResultData ResultData
        {
            get
            {
                return VrTracker.ResultDataHMD;
            }
        }

        public override bool start()
        {
            VrTracker.StartStatus result = VrTracker.startHMD();
            // Any StartStatus other than Success is reported as false.
            return result == VrTracker.StartStatus.Success;
        }

        public override bool stop()
        {
            VrTracker.StopStatus result = VrTracker.stopHMD();
            return result == VrTracker.StopStatus.Success;
        }
    }

    public sealed class GamePadTracker :
        VrTrackerBase
    {
    }
}
