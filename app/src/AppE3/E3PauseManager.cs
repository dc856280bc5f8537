/*
 * Holds the game's pause flag and pushes changes to several subsystems. requestPause sets IsPause,
 * and its setter raises _IsPauseChange only when the value actually differs. applyPause, hooked to
 * the main scene's OnUpdate in awake, consumes that flag once. It calls PauseManager.exec, pauses
 * or resumes the FSM and timelines, toggles player updates, and triggers a Wwise event. update and
 * lateUpdate bracket each frame with the PauseManager's begin and end. onDestroy forces an
 * unpaused state and applies it at once.
 */
using app;
using via;
using via.attribute;
using via.effect.detail;
using via.fsm;
using via.timeline;

namespace AppE3
{
    /// <summary>
    /// ポーズの管理をするクラス
    /// </summary>
    [UpdateOrderAttribute(-110)]
    public class E3PauseManager : Behavior
    {
        /// <summary>
        /// Fetched in start; applyPause triggers the pause and resume sound events on it.
        /// </summary>
        private WwiseContainerApp _WwiseContainerApp = null;

        /// <summary>
        /// ゲームオブジェクトを管理するオブジェクトになります。
        /// </summary>
        private PauseManager _Manager
        {
            get
            {
                return this._PauseManager;
            }
        }

        public static E3PauseManager CurrentInstance { get; set; } = null;

        private bool _IsPause = false;
        public bool IsPause
        {
            get
            {
                return this._IsPause;
            }
            private set
            {
                // Setting the same value again is a no-op, so repeated requestPause(true) calls
                // don't re-run applyPause's work.
                if (this._IsPause == value)
                {
                    return;
                }
                this._IsPause = value;
                this._IsPauseChange = true;
            }
        }
        /// <summary>
        /// デバイス
        /// </summary>
        private PauseManager _PauseManager = new PauseManager();

        public void requestPause(bool flag)
        {
            this.IsPause = flag;
        }

        public void addManagedGameObject(via.GameObject gameObject)
        {
            // Objects carrying a DisablePause component are never registered and so are not handed
            // to the PauseManager.
            DisablePause ignore = gameObject.getComponent<DisablePause>();
            if (ignore != null)
            {
                return;
            }
            this._PauseManager.registerGameObject(gameObject);
        }
        public override void awake()
        {
            base.awake();
            CurrentInstance = this;
            via.Scene scene = via.SceneManager.MainScene;
            // Pause changes are applied from the scene's update callback rather than from this
            // behavior's own update.
            scene.OnUpdate += this.applyPause;
            this._Manager.init();
        }
        public override void start()
        {
            base.start();
            this._WwiseContainerApp = this.GameObject.getComponent<WwiseContainerApp>();
        }
        public override void onDestroy()
        {
            base.onDestroy();
            CurrentInstance = null;
            // Writes the field directly and sets the change flag by hand, bypassing the setter's
            // equality check, so applyPause runs with IsPause false even when the game was not
            // paused.
            this._IsPause = false;
            this._IsPauseChange = true;
            this.applyPause();
        }
        public override void update()
        {
            this._Manager.begin();
        }
        public override void lateUpdate()
        {
            this._Manager.end();
        }
        /// <summary>
        /// Set by the IsPause setter and by onDestroy; applyPause clears it before acting, so each
        /// change is applied once.
        /// </summary>
        private bool _IsPauseChange = false;
        private void applyPause()
        {
            if (this._IsPauseChange == false)
            {
                return;
            }
            this._IsPauseChange = false;
            this._Manager.exec(this.IsPause);
            FsmManager.setPause(this.IsPause);
            PlayerManager.EnableUpdate = !this.IsPause;
            TimelineManager.setPause(this.IsPause, PauseGroup.SCENE_PLAYER);
            debug.infoLine("[KITCHEN]ポーズが" + this.IsPause + "にされました");
            // Triggers one of two event IDs on the Wwise container, chosen by the new pause state.
            if (this.IsPause)
            {
                this._WwiseContainerApp.trigger(1863152854);
            }
            else
            {
                this._WwiseContainerApp.trigger(3415457250);
            }
        }
    }
}
