/*
 * FSM action that plays, stops or clears a movie on a resolved object, triggering a Wwise sound
 * and a subtitle when playback starts. start resolves the movie object (GameObjectRef, then
 * ObjectID and container), records loading-end settings on GameManager, and ends at once for Stop
 * and Clear. update drives Play through the movie's state until it finishes or NoWaitActionEnd
 * ends it after play begins; end drops all cached objects. Each self-end first releases the pause
 * menu lock.
 */
namespace app.fsm
{
    [via.attribute.DisplayName("appFsm.VideoDisp")]
    public class VideoDisp : via.fsm.Action
    {
        public via.GameObjectRef GameObj;
        protected via.GameObject GameObjObj;
        public SetState VideoState = SetState.Play;
        public via.GameObjectRef WwiseContainerObj;
        protected via.GameObject WwiseContainerObjObj;
        [via.attribute.Description("ローディングが終わったらムービー再生を終了する")]
        public bool IsLoadingEndMovieEnd = false;
        [via.attribute.Description("ムービー再生の終了を待たずにActionEndする")]
        public bool NoWaitActionEnd = false;
        [via.attribute.Description("ムービー再生の終了にポーズメニューを開けなくする")]
        public bool IsLockPauseMenu = false;

        [via.attribute.DataMember]
        private ObjectID GameObjID = new ObjectID();
        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName GameObjContainer
            = new ObjectManager.SelectableContainerObjectName();
        [via.attribute.DataMember]
        private ObjectID WwiseContainerObjID = new ObjectID();
        [via.attribute.DataMember]
        private ObjectManager.SelectableContainerObjectName WwiseContainerObjContainer
            = new ObjectManager.SelectableContainerObjectName();

        [via.attribute.Description("サウンドトリガID")]
        public string TriggerId = "";
        [via.attribute.Description("字幕のメッセージID")]
        [via.attribute.MessageId]
        public System.Guid MessageID = System.Guid.Empty;

        public enum SetState
        {
            Play,
            Stop,
            Clear,
        }

        private via.movie.Movie MovieCompo;
        private WwiseContainerApp WwiseCompo;

        /// <summary>
        /// Set once play() has been issued in update; it tells a FIN state seen before playback
        /// (start playing) from FIN after playback (finished).
        /// </summary>
        private bool IsPlaying = false;

        public override void start(via.fsm.ActionArg arg)
        {
            GameManager.getGameObject(GameObj, ref GameObjObj);
            if (GameObjObj == null)
            {
                GameManager.getCharacter(GameObjID, GameObjContainer, ref GameObjObj);
            }

            if (GameObjObj != null)
            {
                MovieCompo = GameObjObj.getComponent<via.movie.Movie>();
            }

            // Without a movie component the action ends immediately, releasing any pause lock
            // first.
            if (MovieCompo == null)
            {
                controlPauseMenu(arg, false);
                arg.notifyActionEnd();
                return;
            }

            // Written to GameManager on every run, so a run with it false clears an earlier true;
            // the movie reference is stored only when it is true.
            SingletonBehavior<GameManager>.Instance.IsLoadingEndMovieEnd = IsLoadingEndMovieEnd;
            if (IsLoadingEndMovieEnd)
            {
                SingletonBehavior<GameManager>.Instance.PlayingMovie = MovieCompo;
            }

            // Locking applies only to Play; controlPauseMenu itself also returns early unless
            // IsLockPauseMenu is set.
            if (IsLockPauseMenu && VideoState == SetState.Play)
            {
                controlPauseMenu(arg, true);
            }

            if (VideoState == SetState.Play)
            {
                IsPlaying = false;
            }
            else if (VideoState == SetState.Clear)
            {
                controlPauseMenu(arg, false);
                IsPlaying = false;
                // Clear rewinds the movie instead of stopping it, and the action ends in the same
                // call.
                MovieCompo.reset();
                MovieCompo.fillTexture(); // 0フレーム目を貼る.
                arg.notifyActionEnd();
            }
            else
            {
                controlPauseMenu(arg, false);
                IsPlaying = false;
                
                MovieCompo.stop();
                arg.notifyActionEnd();
            }
        }

        public override void update(via.fsm.ActionArg arg)
        {
            if (arg.DoneAction)
            {
                return;
            }

            bool IsDone = false;
            if (MovieCompo != null)
            {
                // Play keeps the movie object active every frame and reacts only to PAUSE and FIN;
                // any other state just waits.
                if (VideoState == SetState.Play)
                {
                    Util.setActive(GameObjObj, true);
                    switch (MovieCompo.State)
                    {
                        case via.movie.Movie.CosmeticState.PAUSE:
                        {
                            MovieCompo.play();
                            movieSoundPlay();
                            IsPlaying = true;
                            break;
                        }
                        // FIN before this action issued play means the movie has not been started
                        // here, so playback begins; FIN after play means it finished, so the movie
                        // is reset and the action completes.
                        case via.movie.Movie.CosmeticState.FIN:
                        {
                            if (IsPlaying == false)
                            {
                                MovieCompo.play();
                                movieSoundPlay();
                                IsPlaying = true;
                            }
                            else
                            {
                                IsDone = true;
                                MovieCompo.reset();
                            }
                            break;
                        }
                    }
                }
            }

            // Playがオンの状態で終了。
            if(NoWaitActionEnd && IsPlaying == true)
            {
                // With NoWaitActionEnd the action ends in the same update that first calls play(),
                // leaving the movie running.
                IsPlaying = false;
                IsDone = true;
            }

            if (IsDone)
            {
                controlPauseMenu(arg, false);
                arg.notifyActionEnd();
            }
        }

        /// <summary>
        /// Clears cached objects so the next start resolves them again; the pause lock is not
        /// changed here.
        /// </summary>
        public override void end(via.fsm.ActionArg arg)
        {
            GameObjObj = null;
            WwiseContainerObjObj = null;
            MovieCompo = null;
            WwiseCompo = null;
        }

        /// <summary>
        /// Resolves the Wwise container lazily and keeps it until end; the sound fires only with a
        /// non-empty TriggerId and a WwiseContainerApp, and the subtitle only when MessageID is not
        /// Guid.Empty, using default draw settings.
        /// </summary>
        private void movieSoundPlay()
        {
            if (WwiseContainerObjObj == null)
            {
                GameManager.getGameObject(WwiseContainerObj, ref WwiseContainerObjObj);
            }
            if (WwiseContainerObjObj == null)
            {
                GameManager.getCharacter(WwiseContainerObjID, WwiseContainerObjContainer, ref WwiseContainerObjObj);
            }

            if (TriggerId != "" && WwiseContainerObjObj != null)
            {
                WwiseCompo = WwiseContainerObjObj.getComponent<WwiseContainerApp>();
                if (WwiseCompo != null)
                {
                    WwiseCompo.trigger(TriggerId);
                }
            }

            if (MessageID != System.Guid.Empty)
            {
                DrawMessageParam setting = new DrawMessageParam();
                SingletonBehavior<MessageSystem>.Instance.drawMessage(MessageID, setting, true);
            }
        }
        //ゲーム内フルスクリーン動画を再生する際には、以下を設定してください
        //詳しくは「ゲーム内フルスクリーン動画ムービースクリプトマニュアル」参照
        public void controlPauseMenu(via.fsm.ActionArg arg ,bool lockPauseMenu)
        {
            // Does nothing unless IsLockPauseMenu is set and a MenuManager exists; otherwise the
            // flag is written to the menu manager and logged with the owner's name.
            if (IsLockPauseMenu == false || MenuManager.Instance == null)
            {
                return;
            }
            MenuManager.Instance.IsPlayInGameFullScreenMovie = lockPauseMenu;
            via.debug.infoLine("[VideoDisp]VideoDisp[" + arg.OwnerGameObject.Name + "]からMenuManager.Instance.IsPlayInGameFullScreenMovie " + "が [" + lockPauseMenu + "] に設定されました");
        }
    }
}
