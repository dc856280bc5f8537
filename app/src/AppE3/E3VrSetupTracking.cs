/*
 * Starts the gamepad tracker from the per-frame stereo and screen mode callbacks once
 * E3SceneManager reports the initial user's pad as connected.
 */
using via;
using via.attribute;
using app;
using app.vr;

namespace AppE3
{
    public class E3VrSetupTracking : VrBehavior
    {
        public override void start()
        {
            base.start();
            SystemService.onVrModeDisconnect += disconnectVr;
        }

        public override void onDestroy()
        {
            base.onDestroy();
            SystemService.onVrModeDisconnect -= disconnectVr;
        }

        private void disconnectVr()
        {
        }

        protected override void onStereoModeEnter()
        {
            base.onStereoModeEnter();
        }

        protected override void onStereoMode()
        {
            startDS4();
        }

        protected override void onScreenMode()
        {
            base.onScreenMode();
            startDS4();
        }

        /// <summary>
        /// Runs on every stereo and screen mode call, but GamePadTracker.start is skipped while
        /// Started is already true.
        /// </summary>
        private void startDS4()
        {
            if (SingletonBehavior<E3SceneManager>.Instance.connectingInitialUserIndexPad())
            {
                if (!GamePadTracker.Started)
                {
                    GamePadTracker.start();
                }
            }
        }
    }
}
