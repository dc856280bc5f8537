/*
 * Runs the demo's scene flow by switching between scene folders whose names match the entries of a
 * table: first "boot", then "show". It also wraps VR mode switching, screen fades, menus, a dialog
 * and a launcher handoff. Awake sets platform options and starts the first folder. Restarting or
 * advancing finds the folder, deactivates it and arms a frame counter, and doUpdate activates the
 * folder once that counter runs down. The table index, the current folder and the counter are the
 * state these steps share. Many public and [Action] methods only forward to the VR, fade or menu
 * singletons.
 */
using app;
using app.fsm;
using via;
using via.attribute;
using via.hid;
using app.vr;

namespace AppE3
{
    public class E3SceneManager : SingletonBehavior<E3SceneManager>
    {
        public bool FirstPlay = true;

        // メインフォルダ名テーブル
        private string[] MainFolderNameTbl = { "boot", "show" };
        /// <summary>
        /// Returns the table entry at the current index: index 0 gives "boot" and index 1 gives
        /// "show".
        /// </summary>
        private string mainFolderName
        {
            get { return MainFolderNameTbl[MainFolderNameTblIndex]; }
        }

        // ------------------
        // 
        // メソッド
        // 
        // ------------------

        // 再起動のリクエスト
        public void requestRestart()
        {
            // Re-finds the folder at the current index, deactivates it and activates it again
            // after the frame delay.
            restartMainFolder();
        }

        // 次のフォルダをリクエスト
        public void requestNextFolder()
        {
            // Moves one entry along the folder table and starts that folder with the same delayed
            // activation.
            startNextMainFolder();
        }

        public VrMode getVrMode()
        {
            return VrServiceBase<VrSystemService>.Instance.VrMode;
        }

        public via.hid.hmd.Morpheus.VrModeStatus getVrModeStatus()
        {
            return VrServiceBase<VrSystemService>.Instance.VrModeStatus;
        }

        public void request2DVr(VrSystemService.Request2DVRTypeEnum type = VrSystemService.Request2DVRTypeEnum.TitleScreen)
        {
            // The default type TitleScreen is what the parameterless start2DVr action also passes.
            VrServiceBase<VrSystemService>.Instance.requestStart2DVrMode( type );
            debug.infoLine( "[KITCHEN]2DVRがリクエストされました。" );
        }

        public void request3DVr(VrSystemService.Request2DVRTypeEnum type = VrSystemService.Request2DVRTypeEnum.TitleScreen)
        {
            // Switching to 3D is done by asking the VR service to stop 2D mode.
            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode( type );
            debug.infoLine( "[KITCHEN]3DVRがリクエストされました。" );
        }

        // フェードアウトのリクエスト
        [Action]
        public void requestFadeOut()
        {
            // 暗転開始
            BlackOutManager.Instance.setupFadeTime(0.0f);
            // Because the fade time was just set to zero, the switch to black is requested with no
            // transition time.
            BlackOutManager.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.LoadGame, BlackOutManager.FadeColorEnum.Black, false);

			debug.infoLine("[KITCHEN]request fade out");
        }

        // フェードインのリクエスト
        [Action]
        public void requestFadeIn()
        {
            // 黒から戻すよ
			BlackOutManager.Instance.setupFadeTime(0.0f);
            BlackOutManager.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.LoadGame);
			
			debug.infoLine("[KITCHEN]request fade in");
        }

        // フェードインの終了判定
        public bool isFadeIn()
        {
			// Returns true while the blackout state compares equal to OnBlack.
			return BlackOutManager.Instance.compFadeState(FadeControl.FadeStatusEnum.OnBlack);
        }

        public bool connectingInitialUserIndexPad()
        {
            // Returns true as soon as any connected pad belongs to the initial user, and false
            // when no pad is connected at all.
            foreach (var gamePad in GamePad.ConnectingDevices)
            {
                if (gamePad.UserIndex == UserService.InitialUserIndex)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isBootLauncher()
        {
            return _isBootLauncher;
        }

        public void loadLauncher()
        {
            // Each flag is remembered between loop passes, so both "-launcherpath value" and
            // "-launcherpath=value" forms are accepted.
            var launcherpath = false;
            var launcherpath_p = "";
            var launcherarg = false;
            var launcherarg_p = "";

            foreach (var arg in Application.Argument)
            {
                if (arg == "-launcherpath")
                {
                    launcherpath = true;
                }
                else if (launcherpath)
                {
                    launcherpath = false;
                    launcherpath_p = arg;
                }
                else if (arg == "-launcherarguments")
                {
                    launcherarg = true;
                }
                else if (launcherarg)
                {
                    launcherarg = false;
                    launcherarg_p = arg;
                }
                else if (arg.StartsWith("-launcherpath="))
                {
                    launcherpath_p = arg.Substring("-launcherpath=".Length);
                }
                else if (arg.StartsWith("-launcherarguments="))
                {
                    launcherarg_p = arg.Substring("-launcherarguments=".Length);
                }
            }

            // Both a path and arguments are required; if either is missing, nothing is launched.
            if (string.IsNullOrEmpty(launcherpath_p) || string.IsNullOrEmpty(launcherarg_p))
            {
                return;
            }

            // For example, "-launcherpath a -launcherarguments b" leads to loadExec("a", "a,b").
            var param = launcherpath_p + "," + launcherarg_p;
            os.loadExec(launcherpath_p, param);
        }

        // ------------------
        // 
        // イベント
        // 
        // ------------------

        protected override void doAwake()
        {
            base.doAwake();

            // リモートプレイ無効化。
            RemotePlay.Enable = false;

            ShareService.SharePlayLevel = SharePlayLevel.Simultaneity;

            // Read once here; isBootLauncher only returns this stored value.
            _isBootLauncher = via.path.isBootDirOverlaid();

            // the demo runs outside the game's chapters: the game's boot logo chapter would hold VR mode in its flat view
            if (SingletonBehavior<GameManager>.Instance != null) SingletonBehavior<GameManager>.Instance.CurrentChapter = GameManager.ChapterNo.NoChapter;

            // The index is still 0 here, so the "boot" folder is found and scheduled for
            // activation.
            restartMainFolder();

            // スプラッシュ終了。
            SystemService.hideSplashScreen();
        }

        /// <summary>
        /// Opens a system dialog with fixed message and button text.
        /// </summary>
        [Action]
        void openCommonDialog()
        {
            os.dialog.open("このゲームは、デュアルショック専用です", "承知した！");
        }

        [Action]
        void openFirstLanguageGUI()
        {
            MenuManager.Instance.openFirstLanguageGUI(FirstLanguageGUI.ModeDef.Normal);
        }

        [Action]
        void openE3FirstLanguageGUI()
        {
            MenuManager.Instance.openE3FirstLanguageGUI(E3FirstLanguageGUI.ModeDef.Normal);
        }

        [Action]
        void openE3HMDUserChangeGUI()
        {
            // Closing first means a fresh user-change menu is opened even when one is already
            // showing.
            MenuManager.Instance.closeE3HMDUserChange();
            MenuManager.Instance.openE3HMDUserChange();
        }

        [Action]
        void startVr()
        {
            VrServiceBase<VrSystemService>.Instance.requestVrModeStart();
        }

        [Action]
        void start3DVr()
        {
            VrServiceBase<VrSystemService>.Instance.requestStop2DVrMode( VrSystemService.Request2DVRTypeEnum.TitleScreen );
        }

        [Action]
        void start2DVr()
        {
            VrServiceBase<VrSystemService>.Instance.requestStart2DVrMode( VrSystemService.Request2DVRTypeEnum.TitleScreen );
        }

        [Action]
        void stopVr()
        {
            VrServiceBase<VrSystemService>.Instance.requestVrModeStop();
        }

        [Action]
        void restartMainFolder()
        {
            // findMainFolder replaces MainFolder only on a name match; otherwise the previous
            // folder stays selected.
            findMainFolder();
            MainFolder.deactivate();
            // doUpdate activates the folder when this counter reaches 0, which happens on the 11th
            // update after this line.
            ActiveCounter = 10;
        }

        // ------------------
        // 
        // ファンクション
        // 
        // ------------------

        // 次のフォルダへ
        void startNextMainFolder()
        {
            // The old folder is deactivated before the index moves, because restartMainFolder will
            // point MainFolder at the new folder.
            MainFolder.deactivate();

            MainFolderNameTblIndex += 1;
            restartMainFolder();
        }

        // 次のフォルダを準備
        void standbyNextMainFolder(int nextIndex = 1)
        {
            // Moves the index ahead for a moment to mark the upcoming folder as Standby, then
            // moves it back and restores MainFolder to the current folder.
            MainFolderNameTblIndex += nextIndex;
            findMainFolder();
            MainFolder.Standby = true;

            MainFolderNameTblIndex -= nextIndex;
            findMainFolder();
        }

        protected override void doUpdate()
        {
            // The counter falls by one each update until it reaches -1, so activation happens
            // exactly once per restart. For example, 1 → 0 → activate → -1 → idle.
            if(MainFolder != null && ActiveCounter > -1)
            {
                if(ActiveCounter-- == 0)
                {
                    MainFolder.activate();
                }
            }
        }

        void findMainFolder()
        {
            foreach (var folder in SceneManager.CurrentScene.Folders)
            {
                // The match is a substring match, and a later matching folder overwrites an
                // earlier one, so the last folder in scene order wins.
                if (0 <= folder.Name.IndexOf(mainFolderName))
                {
                    MainFolder = folder;
                }
            }
        }

        Folder MainFolder;
        int MainFolderNameTblIndex;
        /// <summary>
        /// A value of -1 means no activation is pending.
        /// </summary>
        int ActiveCounter;
        bool _isBootLauncher;
    }
}
