/*
 * Abstract base for app components. It seals the engine callbacks and forwards each one to an
 * overridable do-prefixed hook, so subclasses override the hooks instead. start registers the
 * GameObject with the pause manager when one exists, runs doStart, and only then sets isStarted.
 * Code such as AIBotAgentTest can therefore poll isStarted to know doStart has finished. update is
 * not sealed here; DoomsUpdater takes that over.
 */
namespace app
{
    public abstract class DoomsBehavior : via.Behavior
    {
        private bool IsPause;

        public bool isPause
        {
            get
            {
                return IsPause;
            }
            protected set
            {
                IsPause = value;
            }
        }

        /// <summary>
        /// Defaults to true; only subclasses can change it or isPause.
        /// </summary>
        private bool IsEnablePause = true;
        public bool isEnablePause
        {
            get
            {
                return IsEnablePause;
            }
            protected set
            {
                IsEnablePause = value;
            }
        }

        public bool isStarted { get; private set; } = false;

        public sealed override void awake()
        {
            doAwake();
        }

        public sealed override void start()
        {
            if(AppE3.E3PauseManager.CurrentInstance != null)
            {
                AppE3.E3PauseManager.CurrentInstance.addManagedGameObject(GameObject);
            }

            doStart();

            // Set after doStart returns, so it stays false during doStart and if doStart throws.
            isStarted = true;
        }

        public sealed override void editUpdate()
        {
            doEditUpdate();
        }

        public sealed override void reset()
        {
            doReset();
        }

        public sealed override void onDestroy()
        {
            doOnDestroy();
        }

        public sealed override void onDisable()
        {
            doOnDisable();
        }

        public sealed override void onEnable()
        {
            doOnEnable();
        }

        protected virtual void doAwake()
        {

        }

        protected virtual void doStart()
        {

        }

        protected virtual void doReset()
        {

        }

        protected virtual void doEditUpdate()
        {

        }

        protected virtual void doOnDestroy()
        {

        }

        protected virtual void doOnDisable()
        {

        }

        protected virtual void doOnEnable()
        {

        }
    }
}
