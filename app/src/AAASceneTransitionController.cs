/*
 * Scene-level singleton that starts a new game, optionally after an intro movie, and handles the
 * chapter load that follows. requestPreMovieGameStart asks the first AAAScreenControl in the scene
 * to play its movie; if that succeeds, AAAScreenControl calls requestNewGame once playback ends,
 * otherwise requestNewGame runs immediately. requestNewGame resets game parameters, sets the
 * starting flow, requests a chapter jump and registers SceneJumpEvnet to run when loading ends.
 * That callback fades in, switches the BGM state and may lock the pause menu. BGM requests go
 * through an AAABGMStateController on the same GameObject, found in doAwake.
 */
using via;
using via.attribute;
using via.fsm;
using app;

using app.vr;

namespace app
{
    public class AAASceneTransitionController : SingletonBehavior<AAASceneTransitionController>
    {
        /// <summary>
        /// Mirrors this singleton's lifetime: set true in doAwake and back to false in doOnDestroy,
        /// so other code can test for it without touching Instance.
        /// </summary>
        static bool _EnableBehavior = false;
        public static bool EnableBehavior
        {
            get { return _EnableBehavior; }
            private set { _EnableBehavior = value; }
        }

        [Description("ゲーム開始時のChapter")]
        public GameFlowFsmManager.GameFlowKindEnum StartGameFlow;

        [Description("開始ChapterJumpObject")]
        public GameObjectRef StartChapterJumpObject;

        [Description("ロード状態を覚えておくためのシーンフォルダーパス")]
        public string LoadTempScenePath;
        /// <summary>
        /// Filled only by requestLoadTempSceneActivate; stays null until that call finds the
        /// folder.
        /// </summary>
        Folder LoadTempScene = null;

        public string LoadTempKey{ get; set;}

        AAABGMStateController BGMController = null;

        bool LockPauseMenu = false;
        /// <summary>
        /// Only SceneJumpEvnet sets this in this class, and only to true.
        /// </summary>
        public bool LockPauseMenuProp
        {
            get { return LockPauseMenu; }
            set
            {
                if (value)
                {
                    debug.infoLine("[AAASceneTransitionController] PuseMenuのOpenをLockしました");
                }
                else
                {
                    debug.infoLine("[AAASceneTransitionController] PuseMenuのOpenをUnLockしました");
                }
                LockPauseMenu = value;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();
            EnableBehavior = true;
            if (SingletonBehavior<SaveDataManager>.Instance != null)
            {
                SingletonBehavior<SaveDataManager>.Instance._SystemSaveData.setDefaultAllItem(OptionMenu.ModeDef.MainMenu, false);
            }
            if (SingletonBehavior<GameManager>.Instance != null)
            {
                // Registers an EndCard chapter entry at startup so chapter lookups for EndCard
                // find data for this scene.
                SingletonBehavior<GameManager>.Instance.ChapterData.Add(
                    GameManager.ChapterNo.EndCard,
                    new GameManager.ChapterDataClass( PlayerID.Pl0000,GameManager.ChapterType.NormalStage, "EndCard", false)
                );
            }
            // Null when no AAABGMStateController sits on this GameObject, in which case
            // requestBGMState does nothing.
            BGMController = GameObject.getComponent < AAABGMStateController>();

        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            EnableBehavior = false;
        }

        public void requestNewGame()
        {
            // Both managers are required; if either is missing the whole request is dropped,
            // including the flow change.
            if (SingletonBehavior<GameManager>.Instance == null || SingletonBehavior<GameFlowFsmManager>.Instance == null)
            {
                return;
            }
            SingletonBehavior<GameManager>.Instance.newGameInitParam();
            SingletonBehavior<GameFlowFsmManager>.Instance.CurrentMainGameFlow = this.StartGameFlow;

            // Without a valid ChapterJumpData target, the parameters and flow are still reset but
            // no jump or load-end callback is registered.
            if (!StartChapterJumpObject.IsEmpty && StartChapterJumpObject.Target != null)
            {
                ChapterJumpData Jump = StartChapterJumpObject.Target.getComponent<ChapterJumpData>();
                if (Jump != null)
                {

                    SingletonBehavior<GameManager>.Instance.chapterJumpRequest(Jump.JumpPositionName, false, "");
                    // SceneJumpEvnet removes itself on its first call, so it runs once per jump
                    // request.
                    SingletonBehavior<GameManager>.Instance.resisterLoadEndEvent(SceneJumpEvnet);
                }
            }

        }

        public void requestPreMovieGameStart()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn_forEvent();
            }

            // Only the first AAAScreenControl found is asked to play; with none in the scene, or
            // when its requestMovie returns false, the game starts at once.
            AAAScreenControl[] Movie = SceneManager.CurrentScene.findComponents<AAAScreenControl>();

            if (Movie.Length > 0)
            {
                if (!Movie[0].requestMovie())
                {
                    requestNewGame();
                }
            }
            else
            {
                requestNewGame();
            }
        }

        public void requestLoadTempSceneActivate()
        {
            if (!string.IsNullOrWhiteSpace(LoadTempScenePath))
            {
                // The folder is looked up again on each call; a blank path or a path not found
                // leaves nothing activated.
                LoadTempScene = SceneManager.CurrentScene.findFolder(LoadTempScenePath);

                if (LoadTempScene != null)
                {
                    LoadTempScene.activate();
                }
            }
        }

        public void requestBGMState(string name)
        {
            if (BGMController != null)
            {
                BGMController.requestSetState(name);
            }

        }

        void SceneJumpEvnet()
        {
            // Removing the handler before anything else keeps it from running again on later
            // loads.
            SingletonBehavior<GameManager>.Instance.removeLoadEndEvent(SceneJumpEvnet);
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Title);
            }
            requestBGMState("MainMenu_Out");

            // A null path leaves the lock unchanged; any other path without "c03" locks the pause
            // menu, e.g. "" or "Scene/c01" lock it, while "Scene/c03" does not.
            if ((LoadTempScenePath != null) && !(LoadTempScenePath.Contains("c03")))
            {
                LockPauseMenuProp = true;
            }
        }
    }
}
