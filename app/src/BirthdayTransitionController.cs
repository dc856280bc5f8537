/*
 * Drives birthday mode's screen flow: jumping to a chosen stage, restarting the same stage, and
 * fading out to the result or stage-select scenes. Requests such as requestStageJump,
 * requestResultScene, requestBirthdayRestart and requestBirthdayQuit register a one-shot handler
 * on BlackOutManager's FadeEndAction and then start a fade-out. Each handler removes itself when
 * the fade ends and then does the scene work. Transitions that span several frames are run from
 * update, chosen by TransitionType and advanced by JumpStep. stageJumpMain waits for the player
 * and the black screen before asking GameManager for a chapter jump; restartMain waits for the old
 * scene to shut down, reloads the stage, waits for an outside changeTransitionStep call, then
 * reactivates the static folder and puts the player back at the start pose saved by memPlayerData.
 * resetGame and restartMain call into the registered player and stage-set selectors, so both must
 * be registered before those paths run.
 */
using System.Collections.Generic;
using via;
using via.render;

namespace app
{
    /// <summary>
    /// 誕生日ステージ遷移コントローラ
    /// </summary>
    public class BirthdayTransitionController : Behavior
    {
        /// <summary>
        /// ステージジャンプ進捗
        /// </summary>
        public enum StageJumpStepEnum
        {
            /// <summary>
            /// Used only on the restart path; stageJumpMain has no case for this step.
            /// </summary>
            PreScenedeActivateWait = 0,     //プレシーンディアクティベート待ち
            WaitActivatePlayer,             //プレイヤー入力待ち
            /// <summary>
            /// In stageJumpMain this passes straight to FadeOut on the next frame; in restartMain
            /// it holds until the set selector reports its control scene active.
            /// </summary>
            WaitActivateStageSet,           //コメット入力待ち
            FadeOut,                        //フェードアウト
            ActivateStageStatic,            //ステージStatic有効化
            WaitActivateStageStatic,        //ステージStatic有効化待ち
            /// <summary>
            /// Entered by restartMain after it requests the reload; neither main method has a case
            /// for it, so it holds here until an outside call moves it on.
            /// </summary>
            WaitEnableActivater,            //別コルーチン ActsceneActivater動作待ち
            EnableActivater,                //ActsceneActivater制御クリア
            End,                            //終了
        }

        /// <summary>
        /// None leaves update idle; the other two values pick stageJumpMain or restartMain, and
        /// both machines set None again one frame after reaching End.
        /// </summary>
        public enum TransitionTypeEnum
        {
            None = 0,
            NormalJump,
            Restrat
        }
        /// <summary>
        /// 現在ステージシーンステイティック名
        /// </summary>
        public string CurrentStaticFolderName { get; set; }

        /// <summary>
        /// セット状態
        /// </summary>
        public BirthdayFolderSelector.StageSetEnum SetType { get; set; }

        /// <summary>
        /// プレイヤー開始位置
        /// </summary>
        public vec3 StartPositionCopy { get; set; }

        /// <summary>
        /// プレイヤー開始向き
        /// </summary>
        public Quaternion StartQuaternionCopy { get; set; }

        /// <summary>
        /// プレイヤー選択シーン
        /// </summary>
        private BirthdayPlayerSelector PlayerSelector;

        /// <summary>
        /// ステージセット選択シーン
        /// </summary>
        private BirthdayFolderSelector SetSceneSelector;

        /// <summary>
        /// ステージ選択シーン
        /// </summary>
        private Folder SelectScene;

        /// <summary>
        /// リザルトシーン
        /// </summary>
        private Folder ResultScene;

        /// <summary>
        /// フェードアウト終了
        /// </summary>
        private bool IsBlack = false;

        /// <summary>
        /// ステージ変更要求
        /// </summary>
        private bool IsChangeStage;

        /// <summary>
        /// ジャンプステージ
        /// </summary>
        private string JumpTarget;

        /// <summary>
        /// ステージジャンプ進捗
        /// </summary>
        private StageJumpStepEnum JumpStep;
        /// <summary>
        /// Set to NormalJump by requestStageJump when the stage changes, and to Restrat by
        /// restartGame.
        /// </summary>
        private TransitionTypeEnum TransitionType;

        /// <summary>
        /// Env folders that were active when resetGame ran, each added once and flagged Standby.
        /// The list is cleared when a different stage is jumped to and on destroy, so repeated
        /// restarts of the same stage add to one list.
        /// </summary>
        List<Folder> restartActiveFolder = new List<Folder>();


        /// <summary>
        /// 開始時初期化
        /// </summary>
        public override void start()
        {
            // Inside a folder, the child folders are matched by substring of their path. A path
            // containing both words counts as the result scene because that test runs first, and a
            // later match overwrites an earlier one.
            if (this.GameObject.Folder != null)
            {
                foreach (Folder childFolder in this.GameObject.Folder.Folders)
                {
                    if (childFolder.Path.Contains("Result"))
                    {
                        this.ResultScene = childFolder;
                    }
                    else if (childFolder.Path.Contains("StageSelect"))
                    {
                        this.SelectScene = childFolder;
                    }
                }
            }
            else
            {
                // Without a parent folder, both scenes are looked up by name in the current scene
                // instead.
                this.ResultScene = SceneManager.CurrentScene.findFolder("Result");
                this.SelectScene = SceneManager.CurrentScene.findFolder("StageSelect");
            }
        }

        /// <summary>
        /// 毎フレーム更新
        /// </summary>
        public override void update()
        {
            switch (this.TransitionType)
            {
            case TransitionTypeEnum.NormalJump:
                this.stageJumpMain();
                break;
            case TransitionTypeEnum.Restrat:
                this.restartMain();
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// 破棄する際の処理
        /// </summary>
        public override void onDestroy()
        {
            this.PlayerSelector = null;
            this.SetSceneSelector = null;
            this.ResultScene = null;
            this.restartActiveFolder.Clear();
        }

        /// <summary>
        /// プレイヤーセレクタ登録
        /// </summary>
        /// <param name="comp">プレイヤーセレクタ</param>
        public void registerPlSelector(BirthdayPlayerSelector comp)
        {
            this.PlayerSelector = comp;
        }

        /// <summary>
        /// プレイヤー選択要求
        /// </summary>
        /// <param name="no">プレイヤーNO</param>
        public void choicePlayer(BirthdayPlayerSelector.PlayerNoEnum no)
        {
            // Without a registered player selector the choice is dropped, not stored for later.
            if (this.PlayerSelector == null)
            {
                return;
            }
            this.PlayerSelector.decidePlayer(no);
        }

        /// <summary>
        /// ステージセットセレクタ登録
        /// </summary>
        /// <param name="comp">ステージセットセレクタ</param>
        public void registeSetSceneSelector(BirthdayFolderSelector comp)
        {
            this.SetSceneSelector = comp;
            if (this.SetSceneSelector != null)
            {
                // Applies the set type stored earlier, so a choice made with decideSetScene before
                // the selector registers still takes effect when it does.
                this.SetSceneSelector.decideSetScene(this.SetType);
            }
        }

        /// <summary>
        /// ステージセットセレクタ破棄
        /// </summary>
        public void clearSetSceneSelector()
        {
            this.SetSceneSelector = null;
        }

        /// <summary>
        /// ステージセットシーン準備完了チェック
        /// </summary>
        /// <returns>trueで準備完了</returns>
        public bool isSetSceneActivate()
        {
            if (this.SetSceneSelector == null)
            {
                // With no selector registered there is nothing to wait for, so the set scene
                // counts as ready.
                return true;
            }

            // アクティブ-動作待ち完了チェック
            return this.SetSceneSelector.isActivateSetScene();
        }

        /// <summary>
        /// ステージセット要求
        /// </summary>
        /// <param name="type">ステージセットTyoe</param>
        public void decideSetScene(BirthdayFolderSelector.StageSetEnum type)
        {
            // Only stores the choice; it reaches the selector when registeSetSceneSelector runs
            // and the data service when requestStageJump runs.
            this.SetType = type;
        }

        /// <summary>
        /// プレイステージ登録
        /// </summary>
        /// <param name="stage">ステージ名</param>
        public void setPlayStage(string stage)
        {
            // ステージ変更
            if (this.JumpTarget != stage)
            {
                // The folder of the previously stored target is deactivated before the new name
                // replaces it. With JumpTarget "A", setPlayStage("B") deactivates
                // BirthdayMaster/Stage/A, stores "B" and raises IsChangeStage.
                Folder playstage = SceneManager.CurrentScene.findFolder("BirthdayMaster/Stage/" + this.JumpTarget);
                if (playstage != null)
                {
                    playstage.deactivate();
                }
                this.JumpTarget = stage;
                this.IsChangeStage = true;
            }
            else
            {
                // Picking the same stage again clears the flag, which makes requestStageJump take
                // the restart route instead of a full jump.
                this.IsChangeStage = false;
            }
        }


        /// <summary>
        /// ステージジャンプ要求
        /// </summary>
        public void requestStageJump()
        {
            // Cleared before the fade hook is registered, so the FadeOut step waits for this fade
            // and not an earlier one.
            this.IsBlack = false;

            // 現在ステージNO設定
            if (BirthdayGameMaster.DataService != null)
            {
                // The data service gets this jump's stage and set before either route starts.
                BirthdayGameMaster.DataService.setupCurrentStageID(this.JumpTarget, this.SetType);
            }
            if (this.IsChangeStage)
            {
                // フェードプロセス登録
                this.JumpStep = StageJumpStepEnum.WaitActivatePlayer;
                this.TransitionType = TransitionTypeEnum.NormalJump;

                // A new stage makes the folders saved for restarting the previous one irrelevant.
                this.restartActiveFolder.Clear();

                // The hook below sets IsBlack, which stageJumpMain's FadeOut step polls before it
                // asks for the chapter jump.
                if (SingletonBehavior<BlackOutManager>.Instance != null)
                {
                    // フェードアウト終了時フック登録
                    SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += new System.Action(this.fadeoutAfterProc);
                    // フェードアウト開始
                    SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.SceneJump, BlackOutManager.FadeColorEnum.Black, false);
                }

                // BGM制御変更
                if (BirthdayGameMaster.BGMService != null)
                {
                    BirthdayGameMaster.BGMService.requestSetState("PrePareGame");
                }
            }
            else
            {
                // ステージセレクト停止
                if (this.SelectScene != null)
                {
                    // Only an active stage-select folder is deactivated.
                    if (this.SelectScene.Active)
                    {
                        this.SelectScene.deactivate();
                    }
                }

                // フェードアウト開始
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.SceneJump, BlackOutManager.FadeColorEnum.Black, false);

                // ゲーム再開
                this.restartGame();

                // restartGame has just set JumpStep to PreScenedeActivateWait. Overwriting it
                // here, after activating the player, makes restartMain start at WaitActivatePlayer
                // and skip the wait for the old scene to shut down.
                PlayerSelector.activatePlayer();
                this.JumpStep = StageJumpStepEnum.WaitActivatePlayer;
            }
        }

        /// <summary>
        /// ゲーム再開
        /// </summary>
        public void restartGame()
        {
            // フェードアウト
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // The fade time is set to zero before this Birthday-type fade-out; restartDone
                // later fades in both the Birthday and SceneJump types.
                SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Birthday, BlackOutManager.FadeColorEnum.Black, false);
            }

            // BGM制御変更
            if (BirthdayGameMaster.BGMService != null)
            {
                BirthdayGameMaster.BGMService.requestSetState("PrePareGame");
            }

            // PAUSE
            GameManager.requestPause(GameManager.PauseRequestType.ChapterJump);

            // Arms restartMain from its first step; update picks it up on the next frame.
            this.JumpStep = StageJumpStepEnum.PreScenedeActivateWait;
            this.TransitionType = TransitionTypeEnum.Restrat;
        }

        /// <summary>
        /// ゲームリセット
        /// </summary>
        public void resetGame()
        {
            // Tears down the running stage under the black screen: the gauges are closed, the
            // player is deactivated and the set scene's game-active control is reset before the
            // static folder is switched off.
            this.closeInGameGui();

            this.PlayerSelector.deActivatePlayer(true);
            this.SetSceneSelector.resetGameActiveControl();

            string scene = this.CurrentStaticFolderName;

            // ステージ切替
            SingletonBehavior<AsyncLoadManager>.Instance.requestActivate(scene, false);

            // 非同期デアクティベート前に有効フォルダを記録
            foreach (EnvLoadReceiver receiver in SingletonBehavior<EnvActivateManager>.Instance.requestList_Property)
            {
                // 制御対象にてアクティブ
                if (receiver.LoadTarget.Active)
                {
                    // スタティック以外は不要だがエネミー制御上必要
                    if (this.restartActiveFolder.Contains(receiver.LoadTarget) == false)
                    {
                        // Each active load target is recorded once and marked Standby before
                        // GameManager deactivates it; the Contains check keeps repeated resets
                        // from adding the same folder twice.
                        this.restartActiveFolder.Add(receiver.LoadTarget);
                        receiver.LoadTarget.Standby = true;
                    }

                    // Deactivation applies to every active target, whether it was newly recorded
                    // or already in the list.
                    if (SingletonBehavior<GameManager>.Instance != null)
                    {
                        SingletonBehavior<GameManager>.Instance.deactivateFolder(receiver.LoadTarget, false);
                    }
                }
            }
        }

        /// <summary>
        /// ステージセレクト遷移要求
        /// </summary>
        public void requestSelectScene()
        {
            // Uses a zero fade time and changes neither BGM nor pause here. Without a
            // BlackOutManager nothing happens at all, because the jump is done by the hook.
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // フェードアウト終了時フック登録
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += new System.Action(this.fadeoutAfterProc_Select);

                // フェードアウト開始
                SingletonBehavior<BlackOutManager>.Instance.setupFadeTime(0);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Birthday, BlackOutManager.FadeColorEnum.Black, false);
            }
        }

        /// <summary>
        /// Result遷移要求
        /// </summary>
        public void requestResultScene()
        {
            // The BGM state and MenuPause are requested at once, while the reset and the result
            // menu wait for fadeoutAfterProc_Result.
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // フェードアウト終了時フック登録
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += new System.Action(this.fadeoutAfterProc_Result);

                // フェードアウト開始
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Birthday, BlackOutManager.FadeColorEnum.Black, false);
            }

            // BGM制御変更
            if (BirthdayGameMaster.BGMService != null)
            {
                BirthdayGameMaster.BGMService.requestSetState("Result");
            }

            // PAUSE
            GameManager.requestPause(GameManager.PauseRequestType.MenuPause);
        }

        /// <summary>
        /// After the fade-out, the timer is reset, the stage is torn down and restartGame arms
        /// restartMain.
        /// </summary>
        public void requestBirthdayRestart()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // フェードアウト終了時フック登録
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += new System.Action(this.fadeoutAfterProc_ReStart);

                // フェードアウト開始
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Birthday, BlackOutManager.FadeColorEnum.Black, false);
            }
        }

        /// <summary>
        /// After the fade-out, the timer is reset and the stage is torn down, then the stage-select
        /// transition is requested.
        /// </summary>
        public void requestBirthdayQuit()
        {
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // フェードアウト終了時フック登録
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction += new System.Action(this.fadeoutAfterProc_Quit);

                // フェードアウト開始
                SingletonBehavior<BlackOutManager>.Instance.requestFadeOut(BlackOutManager.RequestTypeEnum.Birthday, BlackOutManager.FadeColorEnum.Black, false);
            }
        }

        /// <summary>
        /// ステージジャンプ進捗変更要求
        /// </summary>
        /// <param name="step">進捗</param>
        public void changeTransitionStep(StageJumpStepEnum step)
        {
            // 動的アセット読み込み待ち変更
            // 現状終了と同時化で流れがまずい。
            if (step == StageJumpStepEnum.ActivateStageStatic)
            {
                // ActivateStageStatic is accepted only while restartMain is parked at
                // WaitEnableActivater; at any other step it is ignored, while every other step
                // value is applied unconditionally. A call during WaitActivatePlayer, for example,
                // leaves JumpStep unchanged.
                if (this.JumpStep != StageJumpStepEnum.WaitEnableActivater)
                {
                    return;
                }
            }

            this.JumpStep = step;
        }

        /// <summary>
        /// ステージジャンプメイン処理
        /// </summary>
        private void stageJumpMain()
        {
            switch (this.JumpStep)
            {
            // With a selector, this step holds until the player reports active; with none, it
            // moves on at once.
            case StageJumpStepEnum.WaitActivatePlayer:
                if (this.PlayerSelector != null)
                {
                    if (this.PlayerSelector.isActivatePlayer())
                    {
                        this.JumpStep = StageJumpStepEnum.WaitActivateStageSet;
                    }
                }
                else
                {
                    this.JumpStep = StageJumpStepEnum.WaitActivateStageSet;
                }
                break;
            case StageJumpStepEnum.WaitActivateStageSet:
                this.JumpStep = StageJumpStepEnum.FadeOut;
                break;
            case StageJumpStepEnum.FadeOut:
                // IsBlack is set by fadeoutAfterProc when the fade requested in requestStageJump
                // ends, so the gauges open and the load begins only on a black screen.
                if (this.IsBlack)
                {
                    // 黒を見てから読み込み
                    this.opneInGameGui();
                    // End is set before the jump request; the next update sets TransitionType back
                    // to None.
                    this.JumpStep = StageJumpStepEnum.End;
                    if (GameManager.Instance != null)
                    {
                        GameManager.Instance.chapterJumpRequest(this.JumpTarget, false, "BirthdayMaster/StageSelect");
                        if (GameManager.Instance != null)
                        {
                            // memPlayerData runs when the load ends and captures the new stage's
                            // start pose for later restarts.
                            GameManager.Instance.resisterLoadEndEvent(new System.Action(this.memPlayerData));
                        }
                    }
                }
                break;
            case StageJumpStepEnum.End:
                this.TransitionType = TransitionTypeEnum.None;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// フェードアウト完了後の処理
        /// </summary>
        private void fadeoutAfterProc()
        {
            // フック解除
            if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
            {
                // Removing a freshly built delegate works because delegates for the same method on
                // the same instance compare equal, so each registration fires once.
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= new System.Action(this.fadeoutAfterProc);
            }

            this.IsBlack = true;
        }

        /// <summary>
        /// 読み込んだPlayer情報退避
        /// </summary>
        private void memPlayerData()
        {
            // フック解除
            if (GameManager.Instance != null)
            {
                // Unhooks itself, so the pose is captured only after the load that this jump
                // requested.
                GameManager.Instance.removeLoadEndEvent(new System.Action(this.memPlayerData));
            }

            GameObject player = GameManager.getPlayer();
            if (player != null)
            {
                // Start pose that restartMain's WaitActivateStageStatic step puts the player back
                // to; it keeps its old value if no player exists when loading ends.
                this.StartPositionCopy = player.Transform.Position;
                this.StartQuaternionCopy = player.Transform.Rotation;
            }

            // セットアップステージ通知
            if (BirthdayGameMaster.Instance != null)
            {
                BirthdayGameMaster.Instance.notifySetupStage();
            }
        }

        /// <summary>
        /// フェードアウト完了後の処理
        /// </summary>
        private void fadeoutAfterProc_Select()
        {
            // フック解除
            if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= new System.Action(this.fadeoutAfterProc_Select);
            }

            // ステージセレクトへジャンプ
            if (GameManager.Instance != null)
            {
                // The jump to stage select and the closing of the result menu happen in the same
                // callback.
                GameManager.Instance.chapterJumpRequest("StageSelect", false, "Dummy");
            }

            // リザルト
            if (MenuManager.Instance != null)
            {
                // メニュー-非表示
                MenuManager.Instance.closeBirthdayResultMenu();
            }
        }

        /// <summary>
        /// フェードアウト完了後の処理
        /// </summary>
        private void fadeoutAfterProc_Result()
        {
            // フック解除
            if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= new System.Action(this.fadeoutAfterProc_Result);
            }

            // ゲームリセット
            this.resetGame();

            // シーン変更
            if (this.ResultScene != null)
            {
                // The result scene is shown only after resetGame has torn the stage down under the
                // black screen.
                this.ResultScene.activate();
            }

            // リザルト
            if (MenuManager.Instance != null)
            {
                // メニュー-表示
                MenuManager.Instance.openBirthdayResultMenu();
            }
        }

        private void fadeoutAfterProc_ReStart()
        {
            // フック解除
            if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= new System.Action(this.fadeoutAfterProc_ReStart);
            }

            // Timer reset, then teardown, then restartGame, which starts another zero-time
            // fade-out and sets restartMain going.
            BirthdayGameMaster.TimerService.requestTimerReset();

            // ゲームリセット
            this.resetGame();

            // ゲーム再開
            this.restartGame();
        }

        private void fadeoutAfterProc_Quit()
        {
            // フック解除
            if (SingletonBehavior<BlackOutManager>.Instance.FadeEndAction != null)
            {
                SingletonBehavior<BlackOutManager>.Instance.FadeEndAction -= new System.Action(this.fadeoutAfterProc_Quit);
            }

            // Same teardown as a restart, but it ends by chaining requestSelectScene, which
            // registers its own hook and fades again.
            BirthdayGameMaster.TimerService.requestTimerReset();

            // ゲームリセット
            this.resetGame();

            // ステージセレクト
            this.requestSelectScene();
        }

        /// <summary>
        /// リスタートメイン処理
        /// </summary>
        private void restartMain()
        {
            switch (this.JumpStep)
            {
            // Each check returns early, so this step repeats every frame until the player, the set
            // scene and the static folder have all shut down.
            case StageJumpStepEnum.PreScenedeActivateWait:
                // プレイヤー動作中
                if (this.PlayerSelector.isActivatePlayer())
                {
                    return;
                }

                // セット変更動作中
                if (this.SetSceneSelector.isActivateSetScene())
                {
                    return;
                }

                // スタティック制御中
                if (SingletonBehavior<AsyncLoadManager>.Instance.isActiveControlScene(this.CurrentStaticFolderName))
                {
                    return;
                }

                // Player activation starts only once the old scene is down.
                this.PlayerSelector.activatePlayer();
                this.JumpStep = StageJumpStepEnum.WaitActivatePlayer;
                break;
            case StageJumpStepEnum.WaitActivatePlayer:
                if (this.PlayerSelector != null)
                {
                    // プレイヤー有効化待ち
                    if (!this.PlayerSelector.isActivatePlayer())
                    {
                        return;
                    }

                    if (GameManager.Instance != null)
                    {
                        // The stage is reloaded under the same JumpTarget, with restartDone hooked
                        // to its load end; systemReset then reinitialises new-game parameters
                        // right after the request.
                        GameManager.Instance.chapterJumpRequest(this.JumpTarget, false, "Dummy");
                        GameManager.Instance.resisterLoadEndEvent(new System.Action(this.restartDone));
                    }
                    this.systemReset();

                    // The machine idles here until changeTransitionStep(ActivateStageStatic) comes
                    // in from outside.
                    this.JumpStep = StageJumpStepEnum.WaitEnableActivater;
                }
                else
                {
                    // Without a player selector, the reload request and systemReset are skipped.
                    this.JumpStep = StageJumpStepEnum.WaitEnableActivater;
                }
                break;
            // Re-enables the static folder that resetGame switched off.
            case StageJumpStepEnum.ActivateStageStatic:
                // スタティック有効化
                SingletonBehavior<AsyncLoadManager>.Instance.requestActivate(this.CurrentStaticFolderName, true);
                this.JumpStep = StageJumpStepEnum.WaitActivateStageStatic;
                break;
            case StageJumpStepEnum.WaitActivateStageStatic:
                // Polled each frame; the player is restored only once the static folder reports
                // active.
                bool isActive = SingletonBehavior<AsyncLoadManager>.Instance.isActiveControlScene(this.CurrentStaticFolderName);
                if (isActive)
                {
                    this.JumpStep = StageJumpStepEnum.EnableActivater;

                    // ゲームアクティブ再開要求
                    this.SetSceneSelector.restartGameActiveControl();

                    // プレイヤー取得
                    GameObject player = GameManager.getPlayer();
                    if (player != null)
                    {
                        // 開始位置へ戻す
                        IPlayerOrder candidate = Util.getCharacterOrder<IPlayerOrder>(player);
                        if (candidate != null)
                        {
                            // The position and rotation saved by memPlayerData are applied along
                            // with the camera, and terrain movement is allowed again.
                            candidate.setPositionWithCamera(this.StartPositionCopy);
                            candidate.setRotationWithCamera(this.StartQuaternionCopy);
                            candidate.setForbidTerrainMove(false);
                        }

                        // 位置補正
                        MovementController control = player.getComponent<MovementController>();
                        if (control != null)
                        {
                            // Runs after the position change above, so it acts on the restored
                            // start position.
                            control.warp();
                            control.IsFindTerrain = true;
                        }

                        // モーション補正
                        MotionManager motion = player.getComponent<MotionManager>();
                        if (motion != null)
                        {
                            motion.restart();
                        }
                    }
                }
                break;
            case StageJumpStepEnum.EnableActivater:
                // A one-frame pass between static activation and the set-scene wait.
                this.JumpStep = StageJumpStepEnum.WaitActivateStageSet;
                break;
            case StageJumpStepEnum.WaitActivateStageSet:
                if (this.SetSceneSelector != null)
                {
                    if (this.SetSceneSelector.isActiveControlScene())
                    {
                        this.JumpStep = StageJumpStepEnum.End;
                    }
                }
                else
                {
                    this.JumpStep = StageJumpStepEnum.End;
                }
                break;
            case StageJumpStepEnum.End:
                this.TransitionType = TransitionTypeEnum.None;
                break;
            }
        }

        /// <summary>
        /// Called once the screen is black during a jump, and from restartDone after a reload.
        /// </summary>
        private void opneInGameGui()
        {
            //満腹ゲージ
            if (MenuManager.Instance != null)
            {
                MenuManager.Instance.openSatietylevelGageMenu();
                MenuManager.Instance.openBirthdayTimerGuiMenu();
                MenuManager.Instance.openBirthdayHealthGageMenu();
            }
        }

        /// <summary>
        /// Counterpart of opneInGameGui; resetGame calls it first.
        /// </summary>
        private void closeInGameGui()
        {
            if (MenuManager.Instance != null)
            {
                MenuManager.Instance.closeSatietylevelGageMenu();
                MenuManager.Instance.closeBirthdayTimerGuiMenu();
                MenuManager.Instance.closeBirthdayHealthGageMenu();
            }
        }

        /// <summary>
        /// ゲームシステム再設定
        /// </summary>
        private void systemReset()
        {
            // 初期化
            GameManager.Instance.newGameInitParam();
        }

        /// <summary>
        /// 再スタート完了
        /// </summary>
        private void restartDone()
        {
            // フック解除
            if (GameManager.Instance != null)
            {
                // One-shot hook registered in restartMain's WaitActivatePlayer step.
                GameManager.Instance.removeLoadEndEvent(new System.Action(this.restartDone));
            }

            // フェードイン
            if (SingletonBehavior<BlackOutManager>.Instance != null)
            {
                // Both fade types are faded in, because a restart can begin with a SceneJump
                // fade-out from requestStageJump as well as a Birthday one from restartGame.
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.Birthday);
                SingletonBehavior<BlackOutManager>.Instance.requestFadeIn(BlackOutManager.RequestTypeEnum.SceneJump);
            }
            this.opneInGameGui();

            // 誕生日ステージ-リスタート通知
            if (BirthdayGameMaster.Instance != null)
            {
                // memPlayerData sends the same notice after a normal jump, so the game master
                // hears it after both kinds of load.
                BirthdayGameMaster.Instance.notifySetupStage();
            }
        }
    }
}
