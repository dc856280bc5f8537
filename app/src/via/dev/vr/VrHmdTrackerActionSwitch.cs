/*
 * Starts and stops HMD tracking, either through the startTracking and stopTracking actions or
 * automatically. With _AutoStartTracking set, each update counts a timer down. When the timer is
 * not positive and the tracker reports Startable, it starts tracking and waits five more updates
 * before trying again. Tracking is stopped when the component is destroyed.
 */
using System;
using via.attribute;
using via.hid;

namespace via.dev.vr
{

    /// <summary>
    /// HMDのトラッキングを開始・停止するスイッチの機能を持つコンポーネントです。
    /// </summary>
    public class VrHmdTrackerActionSwitch :
        VrApplicationBehavior
    {
        #region instance fields

        [Description("自動的にトラッキングを開始")]
        [DataMember]
        bool _AutoStartTracking = true;

        int _WaitTimer;

        #endregion

        #region lifecycle methods

        public override void onDestroy()
        {
            base.onDestroy();
            stopTracking();
        }

        public override void update()
        {
            base.update();

            if (_AutoStartTracking)
            {
                autoStartTracking();
            }
        }

        #endregion

        #region privates

        void autoStartTracking()
        {
            // The timer starts at 0, so the first update already attempts a start. While no start
            // is possible, it keeps decreasing with no lower bound.
            _WaitTimer--;
            if (_WaitTimer > 0)
            {
                return;
            }

            if (HMDTracker.Startable)
            {
                _WaitTimer = 5;
                startTracking();
            }
        }
        #endregion

        #region public actions

        [Action]
        public void startTracking()
        {
            infoLine("トラッキングを開始します");
            HMDTracker.start();
        }

        [Action]
        public void stopTracking()
        {
            infoLine("トラッキングを停止します");
            HMDTracker.stop();
        }

        #endregion
    }
}
